/*
 * Keeps a static sensitivity in step with a PlayerPrefs integer and a UI slider. The slider
 * callback rounds up, saves and rereads the value. With no saved key GetInt returns 0, which
 * replaces the default of 5 in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Checkslidervalue : MonoBehaviour {

	public Slider _Slidervalue;

	public static int Sensitivityvalue = 5;

	void Awake () 
	{
		Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue);
	}

    private void OnEnable()
    {
		_Slidervalue.value = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue);

		Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue);
    }

    public void CheckSlidervaluefunc()
	{
		// The value is rounded up before saving, so 3.2 is stored as 4.
		PlayerPrefs.SetInt(Upgradepage.Sensitivityvalue , Mathf.CeilToInt(_Slidervalue.value));

		Sensitivityvalue = PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue);

		Debug.Log("_SLider value " + _Slidervalue.value + " Sensitivity : " + Sensitivityvalue);
	}
}
