/*
 * Mission select button: Start shows the locked sprite when access is false, and the click raycast
 * in MissionsMenu calls thisClicked to load StartMissionID.
 */
using UnityEngine;

public class MissionStartButton : MonoBehaviour {
	
	public Sprite NonAccessBtn;
	public int StartMissionID;
	public int ButtonID;
	public bool access;
	private SpriteRenderer curSprite;
	// Use this for initialization
	void Start () 
	{
		curSprite = this.transform.GetComponent<SpriteRenderer> ();
		if (!access) 
		{
			curSprite.sprite = NonAccessBtn;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void thisClicked()
	{
		Debug.Log ("cliced "+ButtonID);
		// Button 0 loads even while locked.
		if(access || ButtonID == 0)
		{
			Application.LoadLevel(StartMissionID);
			
		}
	}
}
