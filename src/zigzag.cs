/*
 * Builds a level's path of cubes at startup from saved progress and offers scene-switching
 * handlers for UI buttons. Start reads thisLevel and maxLevel from PlayerPrefs, treating zero as
 * unset, sets the path length and star chance, then calls cubeProgress. That method walks
 * startPosition one cubeSize step at a time, each step randomly along one of two axes chosen by
 * the two direction flags, placing a cube or star cube, then a finish cube one step further.
 * nextGame advances the saved level and reloads, so the next Start builds a longer path.
 */
using UnityEngine;

public class zigzag : MonoBehaviour {
	public GameObject cube, starcube, fincube, UiRoot;
	public Vector3 startPosition;
	public Transform startRotation;
	public bool directionTXFZ;
	public float cubeSize;
	public int howMany,starLucky;
	public  bool directionTPFN=true;

	void Start () {
		// Scales the UI root against a 1440 by 2960 reference, so a 720 by 1480 screen gets 0.5 on
		// both axes.
		UiRoot.GetComponent<Transform> ().localScale = new Vector3 (Screen.width / 1440f, Screen.height / 2960f, 1);
		PlayerPrefs.SetInt ("starCountinLevel", 0);
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("maxLevel") == 0) {
			PlayerPrefs.SetInt ("maxLevel", 1);
		}
		// A zero thisLevel becomes maxLevel, so with maxLevel 3 the path gets howMany 30.
		if (PlayerPrefs.GetInt ("thisLevel") == 0) {
			howMany = PlayerPrefs.GetInt ("maxLevel") * 10;
			PlayerPrefs.SetInt ("thisLevel", PlayerPrefs.GetInt ("maxLevel"));
		} else {
			howMany = PlayerPrefs.GetInt ("thisLevel") * 10;
		}
		// Star chance is a percentage: level 5 gives 15, so about 15 of every 100 cubes become
		// star cubes.
		starLucky = PlayerPrefs.GetInt ("thisLevel") + 10;
		cubeProgress ();	
	}

	public void cubeProgress() {
		int randomAxis = 0;
		// Changes the shared material, so every cube using it takes the level hue; level 10 gives
		// a hue of about 0.13.
		cube.GetComponent<Renderer>().sharedMaterial.color = Color.HSVToRGB(PlayerPrefs.GetInt ("thisLevel")*0.01315f,1,1);
		// The loop runs howMany + 1 times, so level 1 places 11 path cubes before the finish cube.
		for (int x = 0; x <= howMany; x++) {
			randomAxis = Random.Range (0, 2);
				// directionTXFZ sets which axis randomAxis 0 selects (x when true, z when false),
				// and directionTPFN picks positive or negative steps; each step moves along
				// exactly one axis.
				if (directionTXFZ == true) {
					if (directionTPFN == true) {
						if (randomAxis == 0) {
							startPosition = new Vector3 (startPosition.x + cubeSize, startPosition.y, startPosition.z);
						} else {
							startPosition = new Vector3 (startPosition.x, startPosition.y, startPosition.z + cubeSize);
						}
					} else {
						if (randomAxis == 0) {
							startPosition = new Vector3 (startPosition.x - cubeSize, startPosition.y, startPosition.z);
						} else {
							startPosition = new Vector3 (startPosition.x, startPosition.y, startPosition.z - cubeSize);
						}
					}
				} else {
					if (directionTPFN == true) {
						if (randomAxis == 0) {
							startPosition = new Vector3 (startPosition.x, startPosition.y, startPosition.z + cubeSize);
						} else {
							startPosition = new Vector3 (startPosition.x + cubeSize, startPosition.y, startPosition.z);
						}
					} else {
						if (randomAxis == 0) {
							startPosition = new Vector3 (startPosition.x, startPosition.y, startPosition.z - cubeSize);
						} else {
							startPosition = new Vector3 (startPosition.x - cubeSize, startPosition.y, startPosition.z);
						}
					}
				}



			if (Random.Range (0, 100) < starLucky) {
				Instantiate (starcube, startPosition, this.startRotation.rotation);
			} else {
				Instantiate (cube, startPosition, this.startRotation.rotation);
			}
		}
		// The finish cube goes one more step in the direction of the last step, since randomAxis
		// keeps its final value.
		if (directionTXFZ == true) {
			if (directionTPFN == true) {
				if (randomAxis == 0) {
					Instantiate (fincube, new Vector3 (startPosition.x + cubeSize, startPosition.y, startPosition.z), this.startRotation.rotation);
				} else {
					Instantiate (fincube, new Vector3 (startPosition.x, startPosition.y, startPosition.z + cubeSize), this.startRotation.rotation);
				}
			} else {
				if (randomAxis == 0) {
					Instantiate (fincube, new Vector3 (startPosition.x - cubeSize, startPosition.y, startPosition.z), this.startRotation.rotation);
				} else {
					Instantiate (fincube, new Vector3 (startPosition.x, startPosition.y, startPosition.z - cubeSize), this.startRotation.rotation);
				}

			}
		} else {
			if (directionTPFN == true) {
				if (randomAxis == 0) {
					Instantiate (fincube, new Vector3 (startPosition.x, startPosition.y, startPosition.z + cubeSize), this.startRotation.rotation);
				} else {
					Instantiate (fincube, new Vector3 (startPosition.x + cubeSize, startPosition.y, startPosition.z), this.startRotation.rotation);
				}
			} else {
				if (randomAxis == 0) {
					Instantiate (fincube, new Vector3 (startPosition.x, startPosition.y, startPosition.z - cubeSize), this.startRotation.rotation);
				} else {
					Instantiate (fincube, new Vector3 (startPosition.x - cubeSize, startPosition.y, startPosition.z), this.startRotation.rotation);
				}

			}
		}
	}
	public void restartGame(){
		Application.LoadLevel(Application.loadedLevel);
	}
	public void nextGame(){
		// thisLevel advances before the reload, so Start builds the next, longer path, and maxLevel
		// follows it so the level select opens it.
		PlayerPrefs.SetInt ("thisLevel", PlayerPrefs.GetInt ("thisLevel") + 1);
		if (PlayerPrefs.GetInt ("thisLevel") > PlayerPrefs.GetInt ("maxLevel")) {
			PlayerPrefs.SetInt ("maxLevel", PlayerPrefs.GetInt ("thisLevel"));
		}
		PlayerPrefs.SetFloat("speed",(PlayerPrefs.GetInt ("thisLevel")/100f));
		Application.LoadLevel(Application.loadedLevel);
	}

	public void levels(){
		Application.LoadLevel (1);
	}
	public void menuGame(){
		Application.LoadLevel (0);
	}

}
