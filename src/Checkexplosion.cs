/*
 * Just after the explosion object is enabled, damages the player by 30 and shakes the camera if
 * they are within 11 units, unless the final bullet is under way.
 */
using UnityEngine;

public class Checkexplosion : MonoBehaviour {

	private float dist;

    private void OnEnable()
    {
		Invoke("CheckPlayer" , 0.01f);
    }

	void CheckPlayer()
	{

		dist = Vector3.Distance(transform.position , playercontroller.Obj.transform.position);

		if(dist < 11f && playercontroller.Finalbulletnow==false)
		{
			playercontroller.Obj.DamagePlayer(30f);
			playercontroller.Obj.Playercamanim.SetTrigger("Shake");
		}
	}
}
