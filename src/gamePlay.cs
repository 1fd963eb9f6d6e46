/*
 * Runs the player: each physics step moves it forward at runSpeed, and swipes turn it, make it
 * jump, or stop and resume the run. Start freezes time until startPlay restores it, which is also
 * when OnGUI starts drawing the candy score. Update only reads the swipe and sets jumpPending;
 * FixedUpdate applies the impulse and clears isGrounded, which any ongoing collision sets again.
 * Triggers collect candy, reload scene "1" at the sea, and stop the run at the castle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Rigidbody))]
public class gamePlay : MonoBehaviour {
	public GUIStyle guistyle;
	/// <summary>
	/// swipeControl tracks the facing and stays in 1..3, so from its start value 2 the player turns
	/// at most 90 degrees either way.
	/// </summary>
	public int candy,swipeControl=2;
	public float forceConst=2e-05f;
	public Transform player;
	private Vector2 mouseDownVector, mouseUpVector,swipe;
	public Vector3 jump ;
	public Animator animationControl;
	Rigidbody rb;
	public bool isGrounded;
	public bool runEnd{
		set{
			animationControl.SetBool ("runEnd", value);
		}
	}
	public float runSpeed;
	float savedRunSpeed;
	bool runStopped, jumpPending;

	public int baslangic;
	public GameObject startButton;
	public GameObject restartButton;
	public GameObject banner;

	void Start () {
		restartButton.SetActive (false); 
		Time.timeScale = 0;
		savedRunSpeed=runSpeed;
		animationControl=GetComponent<Animator>();
		animationControl.Play ("maya-run", -1, 0f);
		runStopped = false;
		rb=GetComponent<Rigidbody>();
		jump =new Vector3 (0, 0.1f, 0);
		jumpPending=false;
	}
		
	void FixedUpdate () {
		if (jumpPending == true) {
			rb.AddForce (jump * forceConst, ForceMode.Impulse);
			isGrounded = false;
			jumpPending = false;
		}
		gameObject.transform.Translate (0, 0, runSpeed*Time.deltaTime);

	}
	void Update (){
		if (Input.GetMouseButtonDown (0)) {
			mouseDownVector=new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		if (Input.GetMouseButtonUp (0)) {
			mouseUpVector =new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// swipe is press minus release, so positive x means the finger moved left and positive
			// y means it moved down (screen y grows upward); the dominant axis and a 100-pixel
			// threshold pick one gesture.
			swipe = new Vector2(mouseDownVector.x - mouseUpVector.x,mouseDownVector.y - mouseUpVector.y);
			if(Mathf.Abs(swipe.x)>Mathf.Abs(swipe.y)){
				if (swipe.x >100 && swipeControl!=3) {
					swipeControl++;
					player.gameObject.transform.Rotate (0, -90, 0);
				}
				if (swipe.x < -100 && swipeControl!=1) {
					swipeControl--;
					player.gameObject.transform.Rotate (0, 90, 0);
				}
			}else if(Mathf.Abs(swipe.x)<Mathf.Abs(swipe.y)){
				if (swipe.y >100 && !restartButton.activeSelf) {
					toggleRun();
				}
				if (swipe.y < -100 && isGrounded) {
					animationControl.Play ("maya-jump", -1, 0f);
					jumpPending=true;
				}
			}
		}
	}
		
	void OnCollisionStay(){
		isGrounded = true;
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Candy") {
			candy++;
			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "Sea") {
			SceneManager.LoadScene ("1");
		}
		if (other.gameObject.tag == "Castle") {
			// Once the restart button is showing, Update no longer calls toggleRun, so the stopped
			// run cannot be resumed.
			restartButton.SetActive (true); 
			runSpeed = 0;
			gameObject.transform.Rotate (0, 180 , 0);
			animationControl.Play ("maya-idle", -1, 0f);
		}
	}
	void toggleRun(){
		// Each downward swipe before the castle stops or resumes the run.
		if (!runStopped) {
			runEnd = true;
			animationControl.Play ("maya-run-end", -1, 0f);
			runSpeed = 0;
		} else {
			runSpeed = savedRunSpeed;
			runEnd = false;
			animationControl.Play ("maya-run", -1, 0f);	
		}
		runStopped = !runStopped;
	}
	void OnGUI(){
		if (Time.timeScale == 1) {
			GUI.Label (new Rect (0, -170, Screen.width, 500), "Puan: " + candy.ToString(), guistyle);
		}
	}
	public void startPlay(){
		Time.timeScale = 1;
		startButton.SetActive (false);
		banner.SetActive (false);
	}
	public void restart(){
		Application.LoadLevel(Application.loadedLevel);
	}
}
