/*
 * Unlocks mission buttons from saved progress and routes mouse clicks to them. Awake reads the
 * fifteen "missN" flags, puts them in an array indexed by button ID, and sets each matching
 * button's access. Unity runs all Awake methods before any Start, so access is in place when
 * MissionStartButton.Start picks the locked sprite. Update raycasts each left click and forwards
 * any hit on a Button-tagged object.
 */
using UnityEngine;

public class MissionsMenu : MonoBehaviour {

	private GameObject[] buttons;

	private int mis1;
	private int mis2;
	private int mis3;
	private int mis4;
	private int mis5;
	private int mis6;
	private int mis7;
	private int mis8;
	private int mis9;
	private int mis10;
	private int mis11;
	private int mis12;
	private int mis13;
	private int mis14;
	private int mis15;

	private int[] missions = new int[15];

	// Use this for initialization
	void Awake () 
	{
		buttons = GameObject.FindGameObjectsWithTag("Button");
		LoadPrefs();
		missions[0] = mis1;
		missions[1] = mis2;
		missions[2] = mis3;
		missions[3] = mis4;
		missions[4] = mis5;
		missions[5] = mis6;
		missions[6] = mis7;
		missions[7] = mis8;
		missions[8] = mis9;
		missions[9] = mis10;
		missions[10] = mis11;
		missions[11] = mis12;
		missions[12] = mis13;
		missions[13] = mis14;
		missions[14] = mis15;

		// Matches buttons by ButtonID, since FindGameObjectsWithTag returns them in no set order.
		// It expects at least 15 tagged buttons, each with a MissionStartButton.
		for(int i=0; i<=14; i++)
		{
			for(int j=0; j<=14; j++)
			{
				if(buttons[j].GetComponent<MissionStartButton>().ButtonID == i)
				{
					if(missions[i] == 1)
					{
						buttons[j].GetComponent<MissionStartButton>().access = true;
					}
					else
					{
						buttons[j].GetComponent<MissionStartButton>().access = false;
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit;
			// A zero-length ray from the clicked world point hits whatever 2D collider lies under
			// the cursor.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.transform != null && hit.transform.tag == "Button")
			{
				hit.transform.GetComponent<MissionStartButton>().thisClicked();
			}  
			
		}
		
	}
	
	void LoadPrefs()
	{
		// Mission 1 defaults to 1, so it is unlocked when nothing is saved; the rest default to
		// locked.
		mis1 = PlayerPrefs.GetInt("miss1",1);
		mis2 = PlayerPrefs.GetInt("miss2",0);
		mis3 = PlayerPrefs.GetInt("miss3",0);
		mis4 = PlayerPrefs.GetInt("miss4",0);
		mis5 = PlayerPrefs.GetInt("miss5",0);
		mis6 = PlayerPrefs.GetInt("miss6",0);
		mis7 = PlayerPrefs.GetInt("miss7",0);
		mis8 = PlayerPrefs.GetInt("miss8",0);
		mis9 = PlayerPrefs.GetInt("miss9",0);
		mis10 = PlayerPrefs.GetInt("miss10",0);
		mis11 = PlayerPrefs.GetInt("miss11",0);
		mis12 = PlayerPrefs.GetInt("miss12",0);
		mis13 = PlayerPrefs.GetInt("miss13",0);
		mis14 = PlayerPrefs.GetInt("miss14",0);
		mis15 = PlayerPrefs.GetInt("miss15",0);
	}
	
	void ResetMissions()
	{   
		PlayerPrefs.SetInt("miss2",0);
		PlayerPrefs.SetInt("miss2",0);
		PlayerPrefs.SetInt("miss3",0);
		PlayerPrefs.SetInt("miss4",0);
		PlayerPrefs.SetInt("miss5",0);
		PlayerPrefs.SetInt("miss6",0);
		PlayerPrefs.SetInt("miss7",0);
		PlayerPrefs.SetInt("miss8",0);
		PlayerPrefs.SetInt("miss9",0);
		PlayerPrefs.SetInt("miss10",0);
		PlayerPrefs.SetInt("miss11",0);
		PlayerPrefs.SetInt("miss12",0);
		PlayerPrefs.SetInt("miss13",0);
		PlayerPrefs.SetInt("miss14",0);
		PlayerPrefs.SetInt("miss15",0);
	}
}
