using UnityEngine;

/// <summary>
/// Title screen with a single play button that opens the mission menu in scene 1.
/// </summary>
public class MainMenu : MonoBehaviour {

	public Texture2D buttonPlay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	void OnGUI()
	{
		if (GUI.Button (new Rect(Screen.width/2-50,Screen.height/2-50,100,100),buttonPlay,GUIStyle.none)) {
			Application.LoadLevel(1);
		}
	}
}
