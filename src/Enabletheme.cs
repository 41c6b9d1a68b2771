/*
 * Activates Themeobj when this object wakes.
 */
using UnityEngine;

public class Enabletheme : MonoBehaviour {

	public GameObject Themeobj;


	void Awake () 
	{
		Themeobj.SetActive(true);
	}


}
