/*
 * Pins its object's x position at 10 every frame and leaves y and z as they are.
 */
using UnityEngine;

public class MissionFinishPanel : MonoBehaviour {

	Transform  thisTransform; 
	private float screenwidth;
	
	void Start () 
	{ 
		thisTransform = transform; 
		screenwidth = Screen.width;
	}
	
	// Update is called once per frame 
	void Update () 
	{ 
		
		thisTransform.position = new Vector3 ( 10f, thisTransform.position.y, thisTransform.position.z); 
		
	} 

}
