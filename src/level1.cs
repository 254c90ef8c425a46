/*
 * Generates a short level whose length is set by EnemyCounts and hands this level's MaxScore to
 * the player. Start spawns the fourth obstacle type, ground tiles with finish flag and bonus
 * boxes, and enemies on a 25-unit grid. It then finds the object tagged Player and writes MaxScore
 * into its PlayerControllerScript, so an object with that tag and component must exist when Start
 * runs.
 */
using UnityEngine;


public class level1 : MonoBehaviour {

	public Transform ground;
	public Transform ground2;
	public Transform enemys;
	public Transform prepyat1;
	public Transform prepyat2;
	public Transform prepyat3;
	public Transform prepyat4;
	public Transform prepyat5;
	public Transform prepyat6;
	public Transform flagblue;
	public Transform finishBordure;
	public Transform bonusBox;
	/// <summary>
	/// Editable in the Inspector and copied to the player's PlayerControllerScript in Start.
	/// </summary>
	public int MaxScore = 1000;

	private Transform thisground;
	private Transform thisground2;
	private Transform thisEnemys;
	private Transform thisPrepyat1;
	private Transform thisPrepyat2;
	private Transform thisPrepyat3;
	private Transform thisPrepyat4;
	private Transform thisPrepyat5;
	private Transform thisPrepyat6;
	private Transform thisFlagblue;
	private Transform thisFinishBordure;
	private Transform thisBonusBox;
	private int ranX;
	
	private Transform PlayerTank;
	
	/// <summary>
	/// Sets the level length: with 10, ground runs from tile 3 to 13 (x 75 to 325), the flag is on
	/// tile 10 (x 250) and ten enemies sit at x 25 to 250.
	/// </summary>
	private int EnemyCounts = 10;

	// Use this for initialization
	void Start () {
		thisground = ground;
		thisground2 = ground2;
		thisEnemys = enemys;
		thisPrepyat1 = prepyat1;
		thisPrepyat2 = prepyat2;
		thisPrepyat3 = prepyat3;
		thisPrepyat4 = prepyat4;
		thisPrepyat5 = prepyat5;
		thisPrepyat6 = prepyat6;
		thisFlagblue = flagblue;
		thisFinishBordure = finishBordure;
		thisBonusBox = bonusBox;
		generatePrepyats();
		generateGround();
		generateEnemys();
		
		// FindWithTag returns null when no active object has the tag, and reading transform from
		// it then throws.
		PlayerTank = GameObject.FindWithTag("Player").transform;
		PlayerTank.GetComponent<PlayerControllerScript>().MaxScore = MaxScore;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void generateGround()
	{
			for (int i = 3; i <= EnemyCounts + 3; i++)
			{
				if ( i % 3  == 0)
				{
					Instantiate(thisground, new Vector2(i * 25 , -8f), thisground.rotation);	
				}
				else
				{
					Instantiate(thisground, new Vector2(i * 25 , -8f), thisground.rotation);
				}
				if ( i == EnemyCounts)
				{	
					Instantiate(thisFlagblue, new Vector2(i * 25 , -0.34f), thisFlagblue.rotation);
					Instantiate(thisFinishBordure, new Vector2(i * 25 + 20, 7.8f), thisFinishBordure.rotation);
				}
				// Bonus boxes go on every fifth tile except the flag tile: with EnemyCounts 10
				// that leaves only tile 5 (x 125).
				if ( i % 5 == 0  &&  i != EnemyCounts)
				{
					Instantiate(thisBonusBox, new Vector2(i * 25 , -2.6f), thisBonusBox.rotation);
				}
			}
	}
	
	void generateEnemys()
	{
			for (int i = 1; i <= EnemyCounts; i++)
			{
				Instantiate(thisEnemys, new Vector2(i * 25 , 8f), thisEnemys.rotation);
			}
	}
	
	void generatePrepyats()
	{
			for (int i = 3; i <= EnemyCounts; i++)
			{
				ranX = Random.Range(1,10);
			}
			for (int i = 3; i <= EnemyCounts; i++)
			{
				ranX = Random.Range(10,15);
			}
			// Obstacles of type 4 on tiles 3 to EnemyCounts, each shifted 1 to 19 units right of
			// its tile.
			for (int i = 3; i <= EnemyCounts; i++)
			{
				ranX = Random.Range(1,20);
				Instantiate(thisPrepyat4, new Vector2(i * 25 + ranX, -3.7f), thisPrepyat4.rotation);
			}
	}
}
