/*
 * Empty behaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class roadtoLine : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
