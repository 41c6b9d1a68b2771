/*
 * Each activation shows Cameraobj, hides Closebtn and reveals it after 5 seconds of scaled time;
 * disabling hides the camera again.
 */
using UnityEngine;

public class Enableobject : MonoBehaviour {

	public GameObject Closebtn;
	float timervalue;

	public bool IsOpened;

	public GameObject Cameraobj;


	void OnEnable()
	{
		timervalue = 5f;
		IsOpened = true;
		Cameraobj.SetActive(true);
		Closebtn.SetActive(false);

	}


	void LateUpdate()
	{
		if(IsOpened)
		{
			timervalue-=Time.deltaTime;
			if(timervalue <=0f)
			{
				IsOpened = false;
				Closebtn.SetActive(true);
			}
		}
	}

	void OnDisable()
	{
		IsOpened = false;
		Cameraobj.SetActive(false);
	}
}
