/*
 * Follows the player tank at a fixed offset and drives a pause toggle. OnGUI flips Paused, and
 * Update turns it into Time.timeScale 0 or 1, also holding the camera still while paused.
 */
using UnityEngine;

public class PlayCamController : MonoBehaviour 
{
	
	public Transform target;
	
	private float smoothTime;
	
	private Transform  thisTransform; 
	private Transform  thisTarget; 
	
	
	private  Vector2 velocity; 
	Transform PlayerTank;

	public Texture2D btnPause;
	public Texture2D btnMainMenu;
	bool Paused;

	
	// Use this for initialization 
	void Start () 
	{ 
		thisTransform = transform; 
		// capture Camera transform 
		
		thisTarget = target;
		
		PlayerTank = GameObject.FindWithTag("Player").transform; 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
		if (Paused) {

			Time.timeScale = 0f;

		}
		else 
		{
			Time.timeScale = 1f;
			// The offset keeps the camera 8 units to the right of the tank and 2 units above it.
			thisTransform.position = new Vector3 ( 
				Mathf.SmoothDamp (thisTransform.position.x, PlayerTank.position.x, ref velocity.x, smoothTime) + 8f, 
				Mathf.SmoothDamp (thisTransform.position.y, PlayerTank.position.y, ref velocity.y, smoothTime) +2f, 
				thisTransform.position.z); 
		}

			
	} 
	
	void OnGUI() 
	{ 
		GUIStyle styleM = new GUIStyle (); 
		GUIStyle styleN = new GUIStyle (); 
		
		styleN.fontSize = 25; 
		styleN.normal.textColor = Color.black; 
		styleN.fontStyle = FontStyle.Bold; 
		
		
		styleM.fontSize = 55; 
		styleM.normal.textColor = Color.white; 
		styleM.fontStyle = FontStyle.Bold; 
		
		if (Paused) {
			GUI.Label (new Rect (Screen.width / 2 - 100 , Screen.height / 2 , Screen.width / 2, 100), "Paused", styleM); 
		}
		
		// -------------------------- PAUSE CLICK ----------------------------- 
		float pausebtn = Screen.width / 15;
		// The button's side is a fifteenth of the screen width: at 1500 pixels it is 100 square,
		// at x 1300 and y 100. OnGUI still runs at time scale 0, so the same button can unpause.
		if (GUI.Button (new Rect (Screen.width - pausebtn*2, pausebtn, pausebtn, pausebtn), btnPause, GUIStyle.none)) {
			if (Paused) {
				Paused = false;
			} else {
				Paused = true;
			}
		}
		
	} 
}
