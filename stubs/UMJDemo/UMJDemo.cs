// Stand-in for the third-party UMJDemo touch controls, not their code: a joystick and a button
// that read the pointer the host holds on the screen.
using UnityEngine;

/// <summary>
/// A screen area (GUI rect). While the pointer is held in it, the unit vector from the area's centre
/// to the pointer (y up) and the distance in pixels; otherwise both are zero.
/// </summary>
public class UMJDemo_Joystick : MonoBehaviour
{
	public Rect area;

	public float JSK_TouchForce
	{
		get
		{
			Vector2 offset = Offset();
			return area.Contains(Input.guiPoint) && Input.GetMouseButton(0) ? Mathf.Sqrt(offset.x * offset.x + offset.y * offset.y) : 0f;
		}
	}

	public Vector2 JSK_DirectionNormalized
	{
		get
		{
			float force = JSK_TouchForce;
			return force > 0 ? Offset() * (1 / force) : Vector2.zero;
		}
	}

	Vector2 Offset()
	{
		return new Vector2(Input.guiPoint.x - area.x - area.width / 2, area.y + area.height / 2 - Input.guiPoint.y);
	}
}

/// <summary>A screen area: Pressed while the pointer is held in it.</summary>
public class UMJDemo_Button : MonoBehaviour
{
	public Rect area;

	public bool Pressed { get { return area.Contains(Input.guiPoint) && Input.GetMouseButton(0); } }
}
