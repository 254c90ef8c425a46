using UnityEngine;

/// <summary>
/// Health pickup that is used up on the first touch by the player.
/// </summary>
public class MedicBox : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Health is added with no upper limit, so HP can go above healthMax.
			col.gameObject.GetComponent<PlayerControllerScript>().MedicBox();
			Destroy(this.gameObject);
		}

	}
}
