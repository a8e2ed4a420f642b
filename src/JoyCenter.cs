/*
 * Moves a joystick's transform t to the point where a touch lands and then starts the joystick
 * press from that point, with collider set as the object pressed by the touch.
 */
using UnityEngine;

public class JoyCenter : MonoBehaviour
{
	public Transform t;
	public UIJoystick joy;
	public GameObject collider;
	
	public void OnEnable()
	{
		NormilizeJoyMovement();
	}
	
	public void NormilizeJoyMovement()
	{
		if (null != t)
		{
			Vector3 zpos = t.position;
			zpos.z = 0f;
			Vector3 parentPosition = t.parent.position;
			Vector3 dc = zpos - parentPosition;
			// Adding dc back gives zpos again, so the net effect is to place t at z = 0 while
			// keeping its x and y.
			zpos = parentPosition + dc;
			
			t.position = zpos;	
		}
	}

	public void OnPress(bool pressed)
	{
		if (pressed && null != t) {
			Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			Vector3 joyPosition = ray.GetPoint(0f);
			joyPosition.z = 0f;
			Vector3 joyParentPosition = t.parent.position;
			Vector3 dc = joyPosition - joyParentPosition;
			joyPosition = joyParentPosition + dc;
				
			t.position = joyPosition;
			
			if (null != joy) {
				UICamera.currentTouch.pressed = collider;
				joy.OnPress(true);
			}
		}
	}
}
