using UnityEngine;

/// <summary>
/// Follows the player tank so the health bar stays 1 unit above it.
/// </summary>
public class HealthBar : MonoBehaviour {
	
	Transform  thisTransform; 
	Transform  PlayerTank; 
	
	
	private  Vector2 velocity; 
	private  float  smoothTime; 
	
	
	// Use this for initialization 
	void Start () 
	{ 
		PlayerTank = GameObject.FindWithTag("Player").transform; 
		thisTransform = transform; 
		// get the HealthBar transform 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
		
		// SmoothDamp eases toward the tank, and the 1 unit lift is added after smoothing.
		thisTransform.position = new Vector3 ( 
			Mathf.SmoothDamp (thisTransform.position.x, PlayerTank.position.x, ref velocity.x, smoothTime), 
			Mathf.SmoothDamp (thisTransform.position.y, PlayerTank.position.y, ref velocity.y, smoothTime) + 1f, 
			// calculate the HealthBar's position and assign it using Vector3. Basically adding 1 to the Players .y transform value 
			thisTransform.position.z); 
		
	} 
}
