/*
 * Builds the end-of-mission screen that the player script instantiates when the tank dies or
 * reaches the flag. Start removes the remaining enemy tanks and copies the player's current and
 * maximum score. On a win, Start also adds the current score to the running total stored under the
 * "score" preference key. OnGUI then draws every frame: a win shows three buttons, a star rating
 * from the score ratio and a one-time progress save through SavePlayer, while a loss shows two
 * buttons and three gray stars. GameStatus must be set before Start runs, since both Start and
 * OnGUI branch on it.
 */
using UnityEngine;

public class GameFinishScript : MonoBehaviour {

	public Texture2D btnMainMenu;
	public Texture2D btnRepeat;
	public Texture2D btnGogogo;
	public Texture2D btnsPanel;
	public Texture2D ScoreStarGray;
	public Texture2D ScoreStarYellow;
	/// <summary>
	/// Copied from the player in Start, so any inspector value here is overwritten.
	/// </summary>
	public int MaxScore;
	public int CurrScore;
	/// <summary>
	/// Rating from 0 to 3, set by the threshold blocks in OnGUI and passed to SavePlayer.
	/// </summary>
	private int StarCount;
	/// <summary>
	/// True for a win and false for a loss. The player script writes it on the prefab just before
	/// instantiating, so the new panel starts with that value.
	/// </summary>
	public bool GameStatus;

	private GameObject[] enemyTanks;
	private GameObject PlayerTank;
	/// <summary>
	/// Lets SavePlayer run on the first win frame only, although OnGUI runs many times.
	/// </summary>
	private bool saved;
	private int AllScore;

	void Start () 
	{
		enemyTanks = GameObject.FindGameObjectsWithTag("EnemyTank");
		for(int i=0;i<enemyTanks.Length;i++)
		{
			Destroy(enemyTanks[i]);
		}

		PlayerTank = GameObject.FindWithTag("Player");
		// Expects a Player-tagged object with a PlayerControllerScript to exist when the panel
		// appears.
		CurrScore = PlayerTank.GetComponent<PlayerControllerScript>().CurrentScore;
		MaxScore = PlayerTank.GetComponent<PlayerControllerScript>().MaxScore;
		saved = false;
		AllScore = PlayerPrefs.GetInt("score", 0);

		// Only a win adds to the stored total: a stored 1200 plus a mission score of 300 saves
		// 1500. Start runs once per panel, so the total grows once per finish.
		if (GameStatus) {
			AllScore = AllScore + CurrScore;
			PlayerPrefs.SetInt ("score", AllScore);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUIStyle styleM = new GUIStyle ();
		float PanelMarginLeft = 10; 
		float PanelMarginTop = 10;
		float PanelWidth = Screen.width - 20;
		float PanelHeight = Screen.height - 20;
		float btnHeight = Screen.height/2;
		float btnWidth = 100;
		styleM.fontSize = 55;
		styleM.normal.textColor = Color.white;
		styleM.fontStyle = FontStyle.Bold;

		float starWidth = 100;
		float starHeight = 100;
		// Stars are 100 wide and sit side by side around the screen centre: on an 800-pixel-wide
		// screen their left edges are at 250, 350 and 450.
		float starOneMarginLeft = Screen.width/2 - starWidth - starWidth/2;
		float starTwoMarginLeft = Screen.width/2 - starWidth/2;
		float starTreeMarginLeft = Screen.width/2 + starWidth - starWidth/2;
		float starMarginTop = Screen.height/2 - starHeight;

		GUI.DrawTexture(new Rect(PanelMarginLeft,PanelMarginTop,PanelWidth,PanelHeight),btnsPanel);

		GUI.Label(new Rect(Screen.width/4, Screen.height/6,10,10),"Score "+CurrScore,styleM);

		if (GameStatus) {
			if (GUI.Button (new Rect (Screen.width/2-btnWidth * 2, btnHeight, btnWidth, btnWidth), btnMainMenu, GUIStyle.none)) {
				Application.LoadLevel(1);
			}
			
			if (GUI.Button (new Rect (Screen.width/2-btnWidth / 2, btnHeight, btnWidth, btnWidth), btnRepeat, GUIStyle.none)) {
				Application.LoadLevel(Application.loadedLevel);
			}
			
			// Loads the scene after this one, except that scene 16 wraps back to scene 1.
			if (GUI.Button (new Rect (Screen.width/2+btnWidth, btnHeight, btnWidth, btnWidth), btnGogogo, GUIStyle.none)) {
				int count = Application.loadedLevel;
				int MissionCount = 15;
				
				if (count == MissionCount + 1) {
					Application.LoadLevel (1);
				} else {
					Application.LoadLevel (count + 1);
				}
			}

			// Thresholds are fractions of MaxScore. With MaxScore 1000, scores below 500 give 0
			// stars, 500 to 799 give 1, 800 to 949 give 2, and 950 or more give 3. For a
			// non-negative MaxScore the ranges don't overlap, so exactly one block draws.
			if(CurrScore < MaxScore*0.5)
			{
				GUI.DrawTexture(new Rect(starOneMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				GUI.DrawTexture(new Rect(starTwoMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				GUI.DrawTexture(new Rect(starTreeMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				StarCount = 0;
			}

			if(CurrScore >= MaxScore*0.5 && CurrScore < MaxScore*0.8)
			{
				GUI.DrawTexture(new Rect(starOneMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				GUI.DrawTexture(new Rect(starTwoMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				GUI.DrawTexture(new Rect(starTreeMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				StarCount = 1;
			}

			if(CurrScore >= MaxScore*0.8 && CurrScore < MaxScore*0.95)
			{
				GUI.DrawTexture(new Rect(starOneMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				GUI.DrawTexture(new Rect(starTwoMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				GUI.DrawTexture(new Rect(starTreeMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
				StarCount = 2;
			}

			if(CurrScore >= MaxScore*0.95)
			{
				GUI.DrawTexture(new Rect(starOneMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				GUI.DrawTexture(new Rect(starTwoMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				GUI.DrawTexture(new Rect(starTreeMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarYellow);
				StarCount = 3;
			}
			
			// Comes after the star blocks so that StarCount holds this frame's rating when it is
			// saved.
			if(!saved)
			{
				SavePlayer(Application.loadedLevel,StarCount);
				saved = true;
			}
		}
		else
		{
			if (GUI.Button (new Rect (Screen.width/2-btnWidth * 2, btnHeight, btnWidth, btnWidth), btnMainMenu, GUIStyle.none)) {
				Application.LoadLevel(1);
			}
			
			if (GUI.Button (new Rect (Screen.width/2+btnWidth, btnHeight, btnWidth, btnWidth), btnRepeat, GUIStyle.none)) {
				Application.LoadLevel(Application.loadedLevel);
			}

			GUI.DrawTexture(new Rect(starOneMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
			GUI.DrawTexture(new Rect(starTwoMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
			GUI.DrawTexture(new Rect(starTreeMarginLeft,starMarginTop,starWidth,starHeight),ScoreStarGray);
			
		}


	}

	/// <summary>
	/// Scene N sets "missN" to 1 and stores the stars under "missstar" plus N-1, so finishing scene
	/// 2 writes miss2 and missstar1. MissionsMenu reads "missN" as the unlock flag of the button
	/// whose ButtonID is N-1. Scenes outside 2 to 16 write nothing.
	/// </summary>
	void SavePlayer(int CurrLevel,int starCount)
	{
		if (CurrLevel == 2) {
			PlayerPrefs.SetInt ("miss2", 1);
			PlayerPrefs.SetInt ("missstar1", starCount);
		}
		if (CurrLevel == 3) {
			PlayerPrefs.SetInt ("miss3", 1);
			PlayerPrefs.SetInt ("missstar2", starCount);
		}
		if (CurrLevel == 4) {
			PlayerPrefs.SetInt ("miss4", 1);
			PlayerPrefs.SetInt ("missstar3", starCount);
		}
		if (CurrLevel == 5) {
			PlayerPrefs.SetInt ("miss5", 1);
			PlayerPrefs.SetInt ("missstar4", starCount);
		}
		if (CurrLevel == 6) {
			PlayerPrefs.SetInt ("miss6", 1);
			PlayerPrefs.SetInt ("missstar5", starCount);
		}
		if (CurrLevel == 7) {
			PlayerPrefs.SetInt ("miss7", 1);
			PlayerPrefs.SetInt ("missstar6", starCount);
		}
		if (CurrLevel == 8) {
			PlayerPrefs.SetInt ("miss8", 1);
			PlayerPrefs.SetInt ("missstar7", starCount);
		}
		if (CurrLevel == 9) {
			PlayerPrefs.SetInt ("miss9", 1);
			PlayerPrefs.SetInt ("missstar8", starCount);
		}
		if (CurrLevel == 10) {
			PlayerPrefs.SetInt ("miss10", 1);
			PlayerPrefs.SetInt ("missstar9", starCount);
		}
		if (CurrLevel == 11) {
			PlayerPrefs.SetInt ("miss11", 1);
			PlayerPrefs.SetInt ("missstar10", starCount);
		}
		if (CurrLevel == 12) {
			PlayerPrefs.SetInt ("miss12", 1);
			PlayerPrefs.SetInt ("missstar11", starCount);
		}
		if (CurrLevel == 13) {
			PlayerPrefs.SetInt ("miss13", 1);
			PlayerPrefs.SetInt ("missstar12", starCount);
		}
		if (CurrLevel == 14) {
			PlayerPrefs.SetInt ("miss14", 1);
			PlayerPrefs.SetInt ("missstar13", starCount);
		}
		if (CurrLevel == 15) {
			PlayerPrefs.SetInt ("miss15", 1);
			PlayerPrefs.SetInt ("missstar14", starCount);
		}
		if (CurrLevel == 16) {
			PlayerPrefs.SetInt ("miss16", 1);
			PlayerPrefs.SetInt ("missstar15", starCount);
		}
	}
}
