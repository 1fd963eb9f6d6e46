/*
 * Positions the banner and start button once at startup, centred horizontally at 80% and 30% of
 * screen height.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLayout : MonoBehaviour {


	public GameObject banner;
	public GameObject startButton;

	void Start () {
		float x = Screen.width;
		float y = Screen.height;
		banner.GetComponent<RectTransform>().transform.position=new Vector3 (x/100*50, y/100*80, 0);
		startButton.GetComponent<RectTransform>().transform.position=new Vector3 (x/100*50, y/100*30, 0);
	}
	

	void Update () {
		
	}
}
