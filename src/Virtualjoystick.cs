using UnityEngine;

/// <summary>
/// The look control: while the look area is held, each moving finger other than the one on the shoot
/// button turns the player, in proportion to its movement and the saved sensitivity.
/// </summary>
public class Virtualjoystick : MonoBehaviour {

	public static int Fingerid1 = -1;		//finger holding the shoot button

	public float Turnspeed = 0.02f;			//degrees per pixel at sensitivity 1

	/// <summary>
	/// Keeps the finger of the touch that just began.
	/// </summary>
	public static void StoreFingerId1()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Fingerid1 = Input.GetTouch(i).fingerId;
			}
		}
	}

	void Update()
	{
		if(!UIcontrol.Obj.IsTouch || (Tutorial.Obj && Tutorial.Obj.Disablejoystick))
		{
			return;
		}

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch _Touch = Input.GetTouch(i);
			if(_Touch.fingerId != Fingerid1 && _Touch.phase == TouchPhase.Moved)
			{
				Vector3 Rot = playercontroller.Obj.transform.eulerAngles;
				Rot.y += _Touch.deltaPosition.x * Checkslidervalue.Sensitivityvalue * Turnspeed;
				Rot.x -= _Touch.deltaPosition.y * Checkslidervalue.Sensitivityvalue * Turnspeed;
				playercontroller.Obj.transform.eulerAngles = Rot;
			}
		}
	}
}
