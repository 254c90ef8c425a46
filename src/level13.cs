/*
 * Sets up a level of 80 enemy slots at startup by instantiating prefabs on a 25-unit grid:
 * obstacles, then ground with bonus boxes and the finish markers, then enemies. After spawning,
 * Start pushes MaxScore to the PlayerControllerScript on the object tagged Player, so that object
 * must already exist.
 */
using UnityEngine;

public class level13 : MonoBehaviour
{
	public Transform ground;
	public Transform ground2;
	public Transform enemys;
	public Transform enemys2;
	public Transform enemys3;

	public Transform prepyat1;
	public Transform prepyat2;
	public Transform prepyat3;
	public Transform prepyat4;
	public Transform prepyat5;
	public Transform prepyat6;

	public Transform flagblue;
	public Transform finishBordure;
	public Transform bonusBox;
	public int MaxScore = 13850; //maximum score

	private Transform thisground;
	private Transform thisground2;
	private Transform thisEnemys;
	private Transform thisEnemys2;
	private Transform thisEnemys3;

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
	/// <summary>
	/// Finish index; the flag stands at x = 2000 and the ground extends three tiles past it, to
	/// 2075.
	/// </summary>
	private int EnemyCounts = 80;

	private GameObject PlayerTank;

	void Start ()
	{
		thisground = ground;
		thisground2 = ground2;
		thisEnemys = enemys;
		thisEnemys2 = enemys2;
		thisEnemys3 = enemys3;

		thisPrepyat1 = prepyat1;
		thisPrepyat2 = prepyat2;
		thisPrepyat3 = prepyat3;
		thisPrepyat4 = prepyat4;
		thisPrepyat5 = prepyat5;
		thisPrepyat6 = prepyat6;

		thisFlagblue = flagblue;
		thisFinishBordure = finishBordure;
		thisBonusBox = bonusBox;

		// The generators only instantiate and never read each other's output, so this order
		// affects creation order, not positions.
		generatePrepyats (); 
		generateGround (); 
		generateEnemys ();
		PlayerTank = GameObject.FindWithTag ("Player");
		// The level's MaxScore; changing EnemyCounts does not update it.
		PlayerTank.GetComponent<PlayerControllerScript> ().MaxScore = MaxScore;
	}

	void Update ()
	{}

	void generateGround() //procedural ground
	{
		for(int i = 3; i <= EnemyCounts+3; i++) // level has limited length
		{
			// ground2 covers indices 31 to 79 and 81 to 83; the finish tile uses the first prefab.
			if (i <= 30 || i == EnemyCounts) {
				Instantiate (thisground, new Vector2 (25 * i, -8), thisground.rotation);
			} else {
				Instantiate (thisground2, new Vector2 (25 * i, -8), thisground2.rotation);
			}
			if (i == EnemyCounts) {
				Instantiate (thisFlagblue, new Vector2 (25 * i, -0.34f), thisFlagblue.rotation);
				// The border goes at x = 2020, 20 units past the flag, and at y = 7.8.
				Instantiate (thisFinishBordure, new Vector2 (25*i+20, 7.8f), thisFinishBordure.rotation);
			}
			// Fifteen boxes, at indices 5 to 75, one every 125 units.
			if (i % 5 == 0 && i != EnemyCounts) {
				Instantiate (thisBonusBox, new Vector2 (25 * i, -2.6f), thisBonusBox.rotation );
			}
		}
	}

	void generateEnemys() //procedural enemys
	{
		for(int i = 1; i <= EnemyCounts; i++)
		{
			// Of 80 enemies, 9 use the first prefab, 25 the second and 46 the third.
			if(i < 10)
				Instantiate (thisEnemys, new Vector2 (25*i, 8), thisEnemys.rotation);
			else if(i < 35)
				Instantiate (thisEnemys2, new Vector2 (25*i, 8), thisEnemys2.rotation);
			else
				Instantiate (thisEnemys3, new Vector2 (25*i, 8), thisEnemys3.rotation);
		}
	}

	void generatePrepyats() 
	{
		for (int i = 3; i <= EnemyCounts; i++)
		{
			ranX = Random.Range (1, 10);
		}

		for (int i = 3; i <= EnemyCounts; i++)
		{
			ranX = Random.Range (10, 15);

			
			if (i <= 30) {
				Instantiate (thisPrepyat1, new Vector2 (25 * i+ranX, 8), thisPrepyat1.rotation);
			} else {
				Instantiate (thisPrepyat2, new Vector2 (25 * i+ranX, 8), thisPrepyat2.rotation);
			}

		}

		for (int i = 3; i <= EnemyCounts; i++) {
			// Low obstacles get a wider random offset, 1 to 19, and stop after index 29.
			ranX = Random.Range (1, 20);

			if (i < 30) {
				Instantiate (thisPrepyat6, new Vector2 (25 * i + ranX, -3.7f), thisPrepyat6.rotation);
			} 


		}
	}
}
