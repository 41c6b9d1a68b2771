/*
 * Pops the object in from zero scale, after delayvalue seconds, each time it is enabled; disabling
 * stops the tween and restores unit scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttonanim : MonoBehaviour {
	public float delayvalue=1f;
	// Use this for initialization
	void OnEnable () 
	{
		iTween.ScaleFrom(this.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", delayvalue, "easetype", "easeoutback"));
	}
    void OnDisable()
    {
        this.transform.localScale = Vector3.one;
        iTween.Stop(this.gameObject);
    }
}
