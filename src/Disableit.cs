/*
 * Deactivates its GameObject Timedelay seconds (0.15 by default) after each activation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Disableit : MonoBehaviour {


	public float Timedelay = 0.15f;


    private void OnEnable()
    {
		Invoke("Disableobjnow" , Timedelay);
    }

    private void Disableobjnow()
    {
		gameObject.SetActive(false);
    }

}
