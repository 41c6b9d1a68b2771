/*
 * Turns the Canvas, GraphicRaycaster and CanvasScaler on and off together with this component, so
 * the UI is drawn and clickable only while it is enabled; all three must be present.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvashandler : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<Canvas>().enabled = true;

		GetComponent<GraphicRaycaster>().enabled = true;


		GetComponent<CanvasScaler>().enabled = true;
	}

	void OnDisable()
	{
		GetComponent<Canvas>().enabled = false;

		GetComponent<GraphicRaycaster>().enabled = false;


		GetComponent<CanvasScaler>().enabled = false;
	}
}
