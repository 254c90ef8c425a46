using UnityEngine;

/// <summary>
/// The tank's gun: turns by steps and plays the shot animation.
/// </summary>
public class PlayerGunController : MonoBehaviour {

	public float angle;
	public float step = 5f;
	private Animator anim;

	void Awake () 
	{
		anim = GetComponent<Animator>();
	}

	// The argument gives the direction: GunUp(1) turns up, GunDown(-1) turns down.
	public void GunUp(int dir)
	{
		angle = angle + dir * step;
		transform.rotation = Quaternion.Euler(0f, 0f, angle);
	}

	public void GunDown(int dir)
	{
		GunUp(dir);
	}

	public void GunAnim()
	{
		anim.SetTrigger("Shoot");
	}
}
