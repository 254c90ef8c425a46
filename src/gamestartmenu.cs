/*
 * Draws a level-select screen with Unity's immediate-mode GUI. Start reads the saved total score,
 * per-mission unlock flags and per-mission star counts from PlayerPrefs once, and OnGUI redraws
 * every frame from those cached fields. Two tab buttons switch between a grid of missions 1 to 15
 * and a second page that shows only the coming texture. Each grid cell shows its mission's button
 * texture and stars when its flag is 1, and btnNonAccess otherwise; clicking an unlocked cell
 * loads a scene by build index. Escape quits the application from Update.
 */
using UnityEngine;

public class gamestartmenu : MonoBehaviour {
	
	/// <summary>
	/// Earned and unearned star images; StarPaste draws three per unlocked mission, yellow for each
	/// earned one.
	/// </summary>
	public Texture2D starYellow;
	public Texture2D starGray;
	/// <summary>
	/// Drawn in place of any mission whose unlock flag is not 1; clicking it does nothing.
	/// </summary>
	public Texture2D	btnNonAccess;
	/// <summary>
	/// Button images for missions 1 to 15, paired in order with mis1 to mis15 in Levels01to15.
	/// </summary>
	public Texture2D	btn1start;
	public Texture2D	btn2start;
	public Texture2D	btn3start;
	public Texture2D	btn4start;
	public Texture2D	btn5start;
	public Texture2D	btn6start;
	public Texture2D	btn7start;
	public Texture2D	btn8start;
	public Texture2D	btn9start;
	public Texture2D	btn10start;
	public Texture2D	btn11start;
	public Texture2D	btn12start;
	public Texture2D	btn13start;
	public Texture2D	btn14start;
	public Texture2D	btn15start;
	public Texture2D	btn0115;
	public Texture2D btn1630;
	public Texture2D coming;
	/// <summary>
	/// Unlock flags read from keys miss1 to miss15; only the value 1 unlocks a cell, and any other
	/// value shows it locked.
	/// </summary>
	int mis1, mis2, mis3, mis4, mis5, mis6, mis7, mis8, mis9, mis10, mis11, mis12, mis13, mis14,
		mis15;
	/// <summary>
	/// Star counts read from keys missstar1 to missstar15; StarPaste draws stars only for 0 to 3,
	/// so any other value leaves the star row empty.
	/// </summary>
	int misstar1, misstar2, misstar3, misstar4, misstar5, misstar6, misstar7, misstar8, misstar9, misstar10,
		misstar11, misstar12, misstar13, misstar14, misstar15;
	/// <summary>
	/// Total score read from the score key and shown at the top left.
	/// </summary>
	int AllScore;
	/// <summary>
	/// Page selection; each tab button sets one true and the other false, and the screen opens on
	/// the 1-15 grid.
	/// </summary>
	bool view0115 = true;
	bool view1630 = false;
	
	/// <summary>
	/// Values are read only here, and OnGUI draws from the cached fields, so a later change to
	/// PlayerPrefs shows only when Start runs again.
	/// </summary>
	void Start()
	{
		LoadPrefs();
	}
		
	void Update()
	{
		// Escape quits; Application.Quit has no effect in the editor.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Unity may call OnGUI several times a frame, once per GUI event, so all layout is rebuilt
	/// from the current screen size on every call, and a button returns true only in the event that
	/// completes its click.
	/// </summary>
	void OnGUI()
	{
		GUIStyle yourColorStyle = new GUIStyle();
		// Font size follows screen height with integer division: at 720 pixels tall it is 45.
		yourColorStyle.fontSize = Screen.height / 16;
		yourColorStyle.normal.textColor = Color.white;
		yourColorStyle.fontStyle = FontStyle.Bold;
		
		float labeltext_Width = Screen.width / 2;
		
		// Half the screen wide, anchored 30 px from the left and 10 px from the top.
		GUI.Label(new Rect(30, 10, labeltext_Width, 30), "Total score: " + AllScore, yourColorStyle);
		
		// Five columns each Screen.width/5 apart, with 20 px of every column left as gap, and rows
		// a quarter of the height apart. On a 1280 by 720 screen OneBtn is 236, OneBtnDX 256,
		// btnDY 180 and starWidth 59.
		float OneBtn= Screen.width/5-20;
		float OneBtnDX = Screen.width/5;
		float btnDY = Screen.height/4;
		float dx = 10;
		float dy = 10;
		float starWidth = OneBtn/4;
		
		float sdfsdfsfddddd = 0;

		int starsCount = 0;
		int pass = 1;
		
		// Tab buttons sit half a row down and are half a row tall and 100 px wide; GUIStyle.none
		// draws only the texture, with no frame.
		if (GUI.Button(new Rect(10,btnDY/2,100,btnDY/2),  btn0115,GUIStyle.none)) //кнопка экранов 1-15
		{
			view0115 = true;
			view1630 = false;
		}

		if (GUI.Button(new Rect(120,btnDY/2,100,btnDY/2),  btn1630,GUIStyle.none)) //кнопка экранов 16-30
		{
			view0115 = false;
			view1630 = true;
		}

		// Both flags are tested separately; since the tabs always set exactly one of them, only
		// one page is drawn.
		if (view0115)
			Levels01to15(OneBtn, OneBtnDX, btnDY, dx, dy, starWidth);
		
		if (view1630)
		Levels16to30(OneBtn, OneBtnDX, btnDY, dx, dy, starWidth);
		
	}

	void Levels16to30(float btnWidth, float btnDX, float btnDY, float dx, float dy, float starWidth)
	{ 
		GUIStyle yourColorStyle = new GUIStyle();
		yourColorStyle.fontSize = Screen.height / 6;
		yourColorStyle.normal.textColor = Color.white;
		yourColorStyle.fontStyle = FontStyle.Bold;
		
		float labeltext_Width = Screen.width / 2;

		// Centre half of the screen: at 1280 by 720 the texture fills x 320 to 960 and y 240 to
		// 480.
		float imageX = Screen.width/4;
		float imageY = Screen.height/3;
		float imageWidth = imageX * 2;
		float imageHeight = imageY;
		GUI.DrawTexture(new Rect(imageX,imageY,imageWidth,imageHeight),  coming);

	}
	
	/// <summary>
	/// Lays out missions in three rows of five: mission n uses column (n-1)%5 and row 1+(n-1)/5,
	/// which leaves row 0 for the score and tab buttons. An unlocked button loads build index n+1,
	/// from scene 2 for mission 1 to scene 16 for mission 15, so these numbers depend on the order
	/// of scenes in the build settings.
	/// </summary>
	void Levels01to15(float btnWidth, float btnDX, float btnDY, float dx, float dy, float starWidth)
	{ 
	//Mission 1       ================================================================
	if (mis1 == 1)
	{
		// Column 0, row 1: at 1280 by 720 the button is a 236 px square with its corner at (10,
		// 190).
		if (GUI.Button(new Rect(0 * btnDX +dx, 1 *btnDY + dy, btnWidth, btnWidth),  btn1start,GUIStyle.none)) 
		{ 
				Application.LoadLevel(2);
			}	
		// StarPaste is given a centre line of btnDY + starWidth/2 and subtracts half a star again,
		// so the stars' top is btnDY itself: at 1280 by 720, three 59 px stars run from x 59 to
		// 236 and y 180 to 239, straddling the button's top edge at 190.
		StarPaste(0 * btnDX + starWidth,  btnDY + starWidth / 2, starWidth, misstar1);
		}
	else
		if (GUI.Button(new Rect(0 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
					//do Nothing
			}
		//Mission 2       ================================================================
		if (mis2 == 1)
		{
			if (GUI.Button(new Rect(1 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btn2start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(3);
			}	
			StarPaste(1 * btnDX + starWidth,  btnDY + starWidth / 2, starWidth, misstar2);
		}
		else
			if (GUI.Button(new Rect(1 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 3       ================================================================
		if (mis3 == 1)
		{
			if (GUI.Button(new Rect(2 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btn3start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(4);
			}	
			StarPaste(2 * btnDX + starWidth,  btnDY + starWidth / 2, starWidth, misstar3);
		}
		else
			if (GUI.Button(new Rect(2 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 4       ================================================================
		if (mis4 == 1)
		{
			if (GUI.Button(new Rect(3 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btn4start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(5);
			}	
			StarPaste(3 * btnDX + starWidth,  btnDY + starWidth / 2, starWidth, misstar4);
		}
		else
			if (GUI.Button(new Rect(3 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 5       ================================================================
		if (mis5 == 1)
		{
			if (GUI.Button(new Rect(4 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btn5start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(6);
			}	
			StarPaste(4 * btnDX + starWidth,  btnDY + starWidth / 2, starWidth, misstar5);
		}
		else
			if (GUI.Button(new Rect(4 * btnDX +dx, 1 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 6       ================================================================
		if (mis6 == 1)
		{
			// Mission 6 starts the second row: the column factor returns to 0 and the row factor
			// becomes 2, for both the button and its stars.
			if (GUI.Button(new Rect(0 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btn6start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(7);
			}	
			StarPaste(0 * btnDX + starWidth,  2* btnDY + starWidth / 2, starWidth, misstar6);
		}
		else
			if (GUI.Button(new Rect(0 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 7       ================================================================
		if (mis7 == 1)
		{
			if (GUI.Button(new Rect(1 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btn7start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(8);
			}	
			StarPaste(1 * btnDX + starWidth,  2 * btnDY + starWidth / 2, starWidth, misstar7);
		}
		else
			if (GUI.Button(new Rect(1 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 8       ================================================================
		if (mis8 == 1)
		{
			if (GUI.Button(new Rect(2 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btn8start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(9);
			}	
			StarPaste(2 * btnDX + starWidth,  2 * btnDY + starWidth / 2, starWidth, misstar8);
		}
		else
			if (GUI.Button(new Rect(2 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 9       ================================================================
		if (mis9 == 1)
		{
			if (GUI.Button(new Rect(3 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btn9start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(10);
			}	
			StarPaste(3 * btnDX + starWidth,  2 * btnDY + starWidth / 2, starWidth, misstar9);
		}
		else
			if (GUI.Button(new Rect(3 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 10       ================================================================
		if (mis10 == 1)
		{
			if (GUI.Button(new Rect(4 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btn10start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(11);
			}	
			StarPaste(4 * btnDX + starWidth,  2 * btnDY + starWidth / 2, starWidth, misstar10);
		}
		else
			if (GUI.Button(new Rect(4 * btnDX +dx, 2 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 11       ================================================================
		if (mis11 == 1)
		{
			if (GUI.Button(new Rect(0 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btn11start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(12);

			}	
			StarPaste(0 * btnDX + starWidth,  3 * btnDY + starWidth / 2, starWidth, misstar11);
		}
		else
			if (GUI.Button(new Rect(0 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 12       ================================================================
		if (mis12 == 1)
		{
			if (GUI.Button(new Rect(1 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btn12start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(13);

			}	
			StarPaste(1 * btnDX + starWidth,  3 * btnDY + starWidth / 2, starWidth, misstar12);
		}
		else
			if (GUI.Button(new Rect(1 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 13       ================================================================
		if (mis13 == 1)
		{
			if (GUI.Button(new Rect(2 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btn13start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(14);

			}	
			StarPaste(2 * btnDX + starWidth,  3 * btnDY + starWidth / 2, starWidth, misstar13);
		}
		else
			if (GUI.Button(new Rect(2 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 14       ================================================================
		if (mis14 == 1)
		{
			if (GUI.Button(new Rect(3 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btn14start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(15);

			}	
			StarPaste(3 * btnDX + starWidth,  3 * btnDY + starWidth / 2, starWidth, misstar14);
		}
		else
			if (GUI.Button(new Rect(3 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
		//Mission 15       ================================================================
		if (mis15 == 1)
		{
			if (GUI.Button(new Rect(4 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btn15start,GUIStyle.none)) 
			{ 
				Application.LoadLevel(16);

			}	
			StarPaste(4 * btnDX + starWidth,  3 * btnDY + starWidth / 2, starWidth, misstar15);
		}
		else
			if (GUI.Button(new Rect(4 * btnDX +dx, 3 * btnDY + dy, btnWidth, btnWidth),  btnNonAccess,GUIStyle.none)) 
			{
				//do Nothing
			}
	
	}
	
	/// <summary>
	/// Draws three StarWidth squares left to right from starX, with their top at starY -
	/// StarWidth/2; the first starCount are yellow and the rest gray. Each count from 0 to 3 has
	/// its own branch, so a negative count or one above 3 draws nothing.
	/// </summary>
	void StarPaste(float starX, float starY, float StarWidth, int starCount)
	{
		if (starCount == 0)
					{
						GUI.DrawTexture(new Rect(starX, starY-StarWidth/2, StarWidth, StarWidth),  starGray);
						GUI.DrawTexture(new Rect(starX + StarWidth, starY-StarWidth/2, StarWidth, StarWidth),  starGray);
						GUI.DrawTexture(new Rect(starX + StarWidth*2, starY-StarWidth/2, StarWidth, StarWidth),  starGray);				}
					
					if (starCount == 1)
					{
						GUI.DrawTexture(new Rect(starX, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
						GUI.DrawTexture(new Rect(starX + StarWidth, starY-StarWidth/2, StarWidth, StarWidth),  starGray);
						GUI.DrawTexture(new Rect(starX + StarWidth*2, starY-StarWidth/2, StarWidth, StarWidth),  starGray);
					}
					
					if (starCount == 2)
					{
						GUI.DrawTexture(new Rect(starX, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
						GUI.DrawTexture(new Rect(starX + StarWidth, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
						GUI.DrawTexture(new Rect(starX + StarWidth*2, starY-StarWidth/2, StarWidth, StarWidth),  starGray);
					}
					
					if (starCount == 3)
					{
						GUI.DrawTexture(new Rect(starX, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
						GUI.DrawTexture(new Rect(starX + StarWidth, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
						GUI.DrawTexture(new Rect(starX + StarWidth*2, starY-StarWidth/2, StarWidth, StarWidth),  starYellow);
					}
	}
	
	/// <summary>
	/// Every key has a default, so with nothing saved mission 1 is unlocked, all others are locked
	/// and every star count is 0.
	/// </summary>
	void LoadPrefs() 
	{
			// AllScore still holds its initial 0 when Start calls this, so a missing score key
			// reads as 0.
			AllScore = PlayerPrefs.GetInt("score", AllScore);
			
			mis1 = PlayerPrefs.GetInt("miss1", 1);
			mis2 = PlayerPrefs.GetInt("miss2", 0);
			mis3 = PlayerPrefs.GetInt("miss3", 0);
			mis4 = PlayerPrefs.GetInt("miss4", 0);
			mis5 = PlayerPrefs.GetInt("miss5", 0);
			mis6 = PlayerPrefs.GetInt("miss6", 0);
			mis7 = PlayerPrefs.GetInt("miss7", 0);
			mis8 = PlayerPrefs.GetInt("miss8", 0);
			mis9 = PlayerPrefs.GetInt("miss9", 0);
			mis10 = PlayerPrefs.GetInt("miss10", 0);
			mis11 = PlayerPrefs.GetInt("miss11", 0);
			mis12 = PlayerPrefs.GetInt("miss12", 0);
			mis13 = PlayerPrefs.GetInt("miss13", 0);
			mis14 = PlayerPrefs.GetInt("miss14", 0);
			mis15 = PlayerPrefs.GetInt("miss15", 0);
			
			misstar1 = PlayerPrefs.GetInt("missstar1", 0);
			misstar2 = PlayerPrefs.GetInt("missstar2", 0);
			misstar3 = PlayerPrefs.GetInt("missstar3", 0);
			misstar4 = PlayerPrefs.GetInt("missstar4", 0);
			misstar5 = PlayerPrefs.GetInt("missstar5", 0);
			misstar6 = PlayerPrefs.GetInt("missstar6", 0);
			misstar7 = PlayerPrefs.GetInt("missstar7", 0);
			misstar8 = PlayerPrefs.GetInt("missstar8", 0);
			misstar9 = PlayerPrefs.GetInt("missstar9", 0);
			misstar10 = PlayerPrefs.GetInt("missstar10", 0);
			misstar11 = PlayerPrefs.GetInt("missstar11", 0);
			misstar12 = PlayerPrefs.GetInt("missstar12", 0);
			misstar13 = PlayerPrefs.GetInt("missstar13", 0);
			misstar14 = PlayerPrefs.GetInt("missstar14", 0);
			misstar15 = PlayerPrefs.GetInt("missstar15", 0);
	}	
	
	/// <summary>
	/// Writes 0 to keys miss2 to miss15 so those missions read as locked the next time LoadPrefs
	/// runs; the cached mis fields, the score and the star keys are left as they are, so the
	/// current screen does not change.
	/// </summary>
	void ResetMissions() 
	{
			PlayerPrefs.SetInt("miss2", 0);
			PlayerPrefs.SetInt("miss2", 0);
			PlayerPrefs.SetInt("miss3", 0);
			PlayerPrefs.SetInt("miss4", 0);
			PlayerPrefs.SetInt("miss5", 0);
			PlayerPrefs.SetInt("miss6", 0);
			PlayerPrefs.SetInt("miss7", 0);
			PlayerPrefs.SetInt("miss8", 0);
			PlayerPrefs.SetInt("miss9", 0);
			PlayerPrefs.SetInt("miss10", 0);
			PlayerPrefs.SetInt("miss11", 0);
			PlayerPrefs.SetInt("miss12", 0);
			PlayerPrefs.SetInt("miss13", 0);
			PlayerPrefs.SetInt("miss14", 0);
			PlayerPrefs.SetInt("miss15", 0);
	}		
	
	
	
	
}
