using UnityEngine;

/// <summary>
/// Fires a copy of the shell prefab from the gun along its angle.
/// </summary>
public class GunShoot : MonoBehaviour {

	public Transform shell;
	public float speed = 20f;

	public void meGunShoot(float angle)
	{
		Transform clone = (Transform)Instantiate(shell, transform.position, Quaternion.Euler(0f, 0f, angle));
		clone.rigidbody2D.velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * speed;
	}
}
