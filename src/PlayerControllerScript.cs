/*
 * Controls the player tank: movement from the keyboard or a touch joystick, jumping, firing with a
 * reload delay, health and ammo pickups, and the on-screen HUD. Update handles the escape key,
 * death, firing and the progress marker. FixedUpdate applies movement and counts down the reload
 * that a shot in Update starts. Death (HP at or below zero) or touching the Finish trigger first
 * writes the win or loss flag on the panel prefab, then instantiates it once, guarded by
 * FinishMenuAdded. Health changes go through UpdateHealthBar, which scales a scene sprite named
 * HealthBar.
 */
using UnityEngine;
 
public class PlayerControllerScript : MonoBehaviour 
{ 
 	// ---------------------------------------------------Health Control--------------------------------------
	private bool PlayerLiveStatus = true;
	public bool showBar = true; 
	/// <summary>
	/// Set in Awake to the starting HP and shown as the denominator in the HUD text.
	/// </summary>
	public int healthMax; 
	
	private float barWidth = 200f;
	private float barHeight = 20f;
	private SpriteRenderer HealthBar;
	private Vector3 healthScale;

	// ---------------------------------------------------Shooting--------------------------------------
	public float reloadTime = 1.5f;
	private bool canShoot = true;
	private float attackTimer;
	public float angle;
	
	// ---------------------------------------------------Score Control--------------------------------------
	public int CurrentScore;
	
	// ---------------------------------------------------Controlling--------------------------------------
	public float maxSpeed = 10f; //максимальная скорость передвижения 
	private Animator anim;
	
	private bool jumping;
	/// <summary>
	/// The health bar width scales as HP times 0.001, so 1000 gives the sprite its original width.
	/// </summary>
	public int HP = 1000; //1000% - max
	public int ShellCount = 60;
	private float jump = 0.02f;
	
	private float PlayerSpeed;
	private float PlayerGun;
	private Transform PlayerTankGun;
	public UMJDemo_Joystick MoveJoystick;
	public UMJDemo_Joystick GunJoystick;
	public UMJDemo_Button ShootButton;
	
	// ---------------------------------------------------Restart--------------------------------------
	public int MaxScore;
	public Transform MissionFinishPanel;
	/// <summary>
	/// Keeps the finish panel from being spawned more than once, whether by death or by the flag.
	/// </summary>
	bool FinishMenuAdded;	
	
	// ---------------------------------------------------Level Design--------------------------------------
	private float scoreWidth;
	private float scoreHeight;
	public Texture2D LineDist;
	public Texture2D TankMarker;
	public Texture2D ShellsIcon;
	private GameObject finishflag;
	private float fToFinish;
	private int iToFinish;
	private float CurDist;
	/// <summary>
	/// Pixel length of the HUD progress line, set in Start to the screen width minus 20.
	/// </summary>
	private float MaxDist;
	
	void Start () 
	{
		scoreWidth = 200f;
		scoreHeight = 40f;
		MaxDist = Screen.width - 20;
		finishflag = GameObject.FindWithTag("Finish");
	}
	
	void Awake () 
	{ 
		anim = GetComponent<Animator>(); 
		
		attackTimer = reloadTime;
		// Taken before any damage, so healthMax is whatever HP the inspector gives.
		healthMax = HP;
		
		// Needs a scene object named HealthBar with a SpriteRenderer. Its original scale is kept
		// so that later updates scale from it and don't build on each other.
		HealthBar = GameObject.Find ("HealthBar").GetComponent<SpriteRenderer> ();
		healthScale = HealthBar.transform.localScale;
		HealthBar.transform.localScale = new Vector3 (healthScale.x * HP * 0.001f, 1f, 1f); 
		
	}
	
	void Update ()
	{
		// Looks up the Finish object again each frame if it wasn't found when Start ran.
		if(finishflag ==null )
		{
			finishflag = GameObject.FindWithTag("Finish");
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
		
		if (HP <= 0) {
			if (!FinishMenuAdded) {
				MissionFinishPanel.transform.GetComponent<GameFinishScript>().GameStatus = false;
				Instantiate (MissionFinishPanel, new Vector2 (0f, 0f), MissionFinishPanel.rotation);
				
				PlayerLiveStatus = false;
				
				FinishMenuAdded = true;
			}
		}
		
		if (finishflag != null) {
			// Maps world x onto the progress line: with the flag at x 200 and MaxDist 800, a tank
			// at x 50 draws its marker at 200 pixels.
			CurDist = transform.position.x*(MaxDist/finishflag.transform.position.x);
		}
		
		// Firing needs the button, shells left, a finished reload and a live tank. Clearing
		// canShoot starts the countdown in FixedUpdate.
		if (ShootButton.Pressed && ShellCount > 0 && canShoot && PlayerLiveStatus)
		{
			angle = GetComponentInChildren<PlayerGunController>().angle;
			GetComponentInChildren<GunShoot>().meGunShoot(angle);
			GetComponentInChildren<PlayerGunController>().GunAnim();
			canShoot = false;
			ShellCount--;
		}
	}
	
	void FixedUpdate () 
	{
		if (PlayerLiveStatus) {
			float h = Input.GetAxis ("Horizontal"); // берем значение горизонтали 
			// The keyboard axis takes priority; the joystick is read only when the axis is exactly
			// zero.
			if (h == 0) 
			{
				PlayerSpeed = MoveJoystick.JSK_DirectionNormalized.x;

				PlayerGun = GunJoystick.JSK_DirectionNormalized.x;
				
				if (MoveJoystick.JSK_TouchForce > 0)
				{
					if( PlayerSpeed > 0)
					{
						
						anim.SetTrigger("Forward");
						rigidbody2D.velocity = new Vector2 (maxSpeed*PlayerSpeed, rigidbody2D.velocity.y);
					}
					if( PlayerSpeed < 0)
					{
						
						anim.SetTrigger("Backward");
						// Reversing runs at half speed: with maxSpeed 10 and a stick x of -0.6,
						// the velocity is -3.
						rigidbody2D.velocity = new Vector2 (maxSpeed/2*PlayerSpeed, rigidbody2D.velocity.y);
					}
				}
			}
			else if( h != 0)
			{
				
				anim.SetFloat("Speed", h);  // используем это значение 
				
				rigidbody2D.velocity = new Vector2 (h * maxSpeed, rigidbody2D.velocity.y);  // передвижение
				if( h > 0)
				{
					anim.SetTrigger("Forward");
				}
				else if( h < 0)
				{
					anim.SetTrigger("Backward");
				}
			}
			
			if (h == 0 && MoveJoystick.JSK_TouchForce == 0) {
				
				anim.SetTrigger("Idle");
			}
			
			// The jumping flag blocks another jump until W is released.
			if(Input.GetKeyDown(KeyCode.W) && !jumping)
			{ 
				rigidbody2D.velocity = new Vector2 (jump, 7f); 
				jumping  = true; 
			}
			
			if (!Input.GetKey (KeyCode.W)) {
				jumping = false; 
			}
			
			if( Input.GetKeyDown(KeyCode.UpArrow))
			{
				GetComponentInChildren<PlayerGunController>().GunUp(1);
			}
			
			if( Input.GetKeyDown(KeyCode.DownArrow))
			{
				GetComponentInChildren<PlayerGunController>().GunDown(-1);
			}
			
			
		}
		
		// Runs even after death or a win. With reloadTime 1.5, shooting is allowed again once
		// about 1.5 seconds of fixed steps have passed.
		if( !canShoot ) 
		{
			attackTimer -= Time.deltaTime;
			
			if( attackTimer < 0 )
			{
				canShoot = true; 
				attackTimer = reloadTime;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "ground")
		{
			// Touching a ground trigger throws the tank up and forward.
			rigidbody2D.velocity = new Vector3 (3f, 20f);
			transform.rotation  = Quaternion.Slerp(transform.rotation , Quaternion.Euler(0.5f,0,0),Time.deltaTime*2);
		}
		// Reaching the flag wins the mission: the same single panel as on losing, with GameStatus true.
		if (col.tag == "Finish" && !FinishMenuAdded) {
			MissionFinishPanel.transform.GetComponent<GameFinishScript>().GameStatus = true;
			Instantiate (MissionFinishPanel, new Vector2 (0f, 0f), MissionFinishPanel.rotation);
			PlayerLiveStatus = false;
			FinishMenuAdded = true;
		}
	}

	
	public void Hurting(int Damage)
	{
		// HP has no lower bound here: UpdateHealthBar clamps only the bar, and Update detects
		// death through HP at or below zero.
		HP = HP - Damage;
		
		UpdateHealthBar();
		
	}
	
	public void AmmoAdd()
	{
		ShellCount = ShellCount + 60;
	}
	
	public void MedicBox() 
	{
		// There is no cap at healthMax: 900 HP plus 300 gives 1200 and a bar 1.2 times its
		// original width.
		HP = HP + 300;
		UpdateHealthBar();
	}
	
	
	void UpdateHealthBar()
	{
		HealthBar.transform.localScale = new Vector3 (healthScale.x * Mathf.Max(HP, 0) * 0.001f, 1f, 1f);

	}
	
	void OnGUI () 
	{
		if (showBar) 
		{
			string health; 
			
			if (HP > 0) 
			{ 
				health = HP + " / " + healthMax; 
				// display remaining helath if player hasn't died 
			} 
			
			else 
			{ 
				health = "Dead"; 
				// display message if helth is equal or below zero and player is dead 
			} 
			
			GUI.Box (new Rect (Screen.width/2-barWidth/2, barHeight, barWidth, barHeight), "HP: " + health);
			
		}
		
		GUIStyle style = new GUIStyle(); 
		GUIStyle style2 = new GUIStyle(); 
		style2.fontSize = 25; 
		style2.normal.textColor = Color.black; 
		style2.fontStyle = FontStyle.Bold; 
		
		style.fontSize = 25; 
		style.normal.textColor = Color.white; 
		style.fontStyle = FontStyle.Bold; 
		
		GUI.DrawTexture(new Rect(10,9,20,30),ShellsIcon);
		int CurrentLevel = Application.loadedLevel - 1;
		// The text is drawn twice, black one pixel down and right of the white copy, to give a
		// shadow. Level shows the scene index minus 1, so scene 2 reads as level 1.
		GUI.Label(new Rect (29,11,scoreWidth, scoreHeight), " "+ShellCount+" Score: "+CurrentScore+" Level "+CurrentLevel ,style2);
		GUI.Label(new Rect (28,10, scoreWidth, scoreHeight), " "+ShellCount+" Score: "+CurrentScore+" Level "+CurrentLevel ,style);
		
		
		GUI.DrawTexture(new Rect(10,40,MaxDist,3),LineDist);
		
		GUI.DrawTexture(new Rect(CurDist,35,27,10),TankMarker);
	} 
	 
} 
