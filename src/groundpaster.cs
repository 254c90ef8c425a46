/*
 * Builds a fixed-length level at startup. Start copies the prefab references into private fields,
 * then spawns obstacles, ground tiles with the finish flag and bonus boxes, and enemies, all on a
 * 25-unit grid along x. Update does nothing, so the layout stays as generated; only the obstacle x
 * offsets vary between runs.
 */
using UnityEngine;

public class groundpaster : MonoBehaviour {
	public Transform ground;
	public Transform enemys;
	public Transform prepyat1;
	public Transform prepyat2;
	public Transform prepyat3;
	public Transform flagblue;
	public Transform finishBordure;
	public Transform bonusBox;

	private Transform thisground;
	private Transform thisEnemys;
	private Transform thisPrepyat1;
	private Transform thisPrepyat2;
	private Transform thisPrepyat3;
	private Transform thisFlagblue;
	private Transform thisFinishBordure;
	private Transform thisBonusBox;
	private int ranX;
	
	// Use this for initialization
	void Start () {//тут мы просто объявляем, что сам префаб и есть будущий клон
		// The private fields refer to the same prefabs, and Instantiate below clones from them.
		thisground = ground;
		thisEnemys = enemys;
		thisPrepyat1 = prepyat1;
		thisPrepyat2 = prepyat2;
		thisPrepyat3 = prepyat3;
		thisFlagblue = flagblue;
		thisFinishBordure = finishBordure;
		thisBonusBox = bonusBox;
		generatePrepyats();
		generateGround();
		generateEnemys();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void generateGround()
	{
		// Tiles for i from 3 to 54 cover x 75 to 1350; the flag sits on tile 50 (x 1250) with the
		// finish border 20 units past it, and bonus boxes go on every fifth tile from 10 to 45.
		for (int i = 3; i < 55; i++)
		{
			Instantiate(thisground, new Vector2(i * 25 , -8f), thisground.rotation);
			if (i == 50)
			{
				Instantiate(thisFlagblue, new Vector2(i * 25 , -0.34f), thisFlagblue.rotation);
				Instantiate(thisFinishBordure, new Vector2(i * 25 + 20, 7.8f), thisFinishBordure.rotation);
			}
			switch (i)
			{
				case 15: case 10: case 20: case 25: case 30: case 35: case 40: case 45:
					Instantiate(thisBonusBox, new Vector2(i * 25 , -2.6f), thisBonusBox.rotation);
					break;
			}
		}
	}
	
	void generateEnemys()
	{
			for (int i = 3; i < 50; i++)
			{
				Instantiate(thisEnemys, new Vector2(i * 25 , 8f), thisEnemys.rotation);
			}
	}
	
	void generatePrepyats()
	{
			for (int i = 3; i < 50; i++)
			{
				// The int overload of Random.Range excludes its upper bound, so offsets are 1 to 9
				// here, 10 to 14 in the next loop and 1 to 19 in the last.
				ranX = Random.Range(1,10);
				Instantiate(thisPrepyat1, new Vector2(i * 25 + ranX, 8f), thisPrepyat1.rotation);
			}
			for (int i = 3; i < 50; i++)
			{
				ranX = Random.Range(10,15);
				Instantiate(thisPrepyat2, new Vector2(i * 25 + ranX, 8f), thisPrepyat2.rotation);
			}
			for (int i = 3; i < 25; i++)
			{
				ranX = Random.Range(1,20);
				// The third obstacle type uses 45-unit spacing over 22 steps, base x 135 to 1080
				// before the offset.
				Instantiate(thisPrepyat3, new Vector2(i * 45 + ranX, -3.28f), thisPrepyat3.rotation);
			}
	}
}
