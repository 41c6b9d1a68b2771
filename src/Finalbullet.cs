/*
 * Runs the final-shot sequence. On enable it blanks the main and weapon cameras, shows only the
 * selected weapon and, after 0.15 s, pushes the bullet forward with growing speed while the follow
 * camera tracks it and widens its view. The first hit, by short raycast or by trigger, kills a
 * Hitbox's character through Deathcheck, freezes the bullet, spawns a pooled hit effect with a
 * sound and asks UIcontrol to show level complete after 3 s. Lookcharacternow then keeps the
 * camera on the struck object and blocks further hits.
 */
using UnityEngine;

public class Finalbullet : MonoBehaviour {

	public Rigidbody Bulletobj;
	public Camera Maincamera;
	public Camera Weaponcamera;
	public Camera Followcamera;
	public Transform Followobj;
	public Transform Bullettransform;
	public Animator[] Allanimators;
	public Animation[] Allanimationsref;

	public Vector3 pos;
	public Vector3 rot;

	public bool Lookcharacternow;
	public bool Movenow;

	public static Vector3 Finalcharacterpos;
	public static Vector3 Finalcampos;
	public static Vector3 Finalcamrot;

	float distance;


	public AudioClip[] Clips;
	public AudioSource Source;


	float speed = 0.5f;

	public Vector3[] Allgunspos;
	public Vector3[] Allgunsrot;
	public GameObject[] Allweapons;

	void OnEnable()
	{
		// A culling mask of 0 renders no layers, so only the follow camera shows anything.
		Maincamera.cullingMask = 0;
		Weaponcamera.cullingMask = 0;


		for (int i = 0; i < Allweapons.Length; i++)
		{
			Allweapons[i].SetActive(false);
		}

		// Upgradepage.Gunindexvalue must be a valid index into Allweapons.
		Allweapons[Upgradepage.Gunindexvalue].SetActive(true);

		Allanimators[0].transform.localScale = Vector3.zero;

		Followcamera.fieldOfView = 15f;
		Bulletobj.isKinematic = false;
		Invoke("Enablemovenow" , 0.15f);
		// Half of this distance caps the bullet speed. For example, 40 units allows up to 20.
		distance = Vector3.Distance(playercontroller.Obj.transform.position , Finalcharacterpos);

		if(Source)
		{
			Source.clip = Clips[0];
			Source.loop = false;
			Source.Play();
		}


		// This mask covers every layer except 18.
		_Layermaskval = ~(1<<18);
	}

	public void Enablefinalbullet()
	{
		

	}

	void Enablemovenow()
	{
		Movenow = true;

	}

	void Enabletimescalenow()
	{
		Time.timeScale = 1;
	}

	private LayerMask _Layermaskval;
	RaycastHit hit;
	GameObject Characterobj;

	void FixedUpdate()
	{
		if(Movenow==false)
			return;

		// The velocity uses the speed before the increment: 0.5, then 1.0, 1.5 and so on per
		// physics step, up to the cap.
		Bulletobj.velocity = transform.forward * speed;

		speed +=0.5f;
		speed = Mathf.Clamp(speed , 0.5f , distance/2);

		Followcamera.fieldOfView+=0.5f;

		// At 0.5 per step the view widens from 15 to 80 in 130 steps.
		Followcamera.fieldOfView = Mathf.Clamp(Followcamera.fieldOfView , 15f , 80f);

		Bullettransform.transform.Rotate(0f , 0f , 50f);

		// Any collider outside layer 18 within 0.5 units ends the flight, but only a Hitbox kills
		// a character.
		if (Physics.Raycast(transform.position, transform.forward, out hit , 0.5f , _Layermaskval))
		{
			if(Lookcharacternow)
			{
				return;
			}

				
			if(hit.transform.GetComponent<Hitbox>())
			{
				hit.transform.GetComponent<Hitbox>()._Aiproperties.Deathcheck();
			}

			Bulletobj.isKinematic = true;

			Lookcharacternow = true;
			Characterobj = hit.transform.gameObject;

			Bullettransform.gameObject.SetActive(false);

			if(Poolmanager.Obj)
			{
				GameObject Hiteffect = Poolmanager.Obj.GetHiteffectobj();

				if(Hiteffect != null)
				{
					Hiteffect.transform.position = hit.point;
				}

				if(Source)
				{
					Source.clip = Clips[1];
					Source.loop = false;
					Source.Play();
				}

			}

			if(UIcontrol.Obj)
			{
				UIcontrol.Obj.Invoke("ShowLevelComplete" , 3f);
			}

		}

	}


	void LateUpdate()
	{
		if(Lookcharacternow==false)
		{
			Followcamera.transform.LookAt(Bulletobj.transform);
		}
		else
		{
			// Characterobj is whatever the bullet struck, which may be a plain collider from the
			// raycast path.
			Followcamera.transform.LookAt(Characterobj.transform);
		}
	}


    /// <summary>
    /// On the trigger path only Hitbox colliders end the flight, and the hit effect is placed at
    /// the bullet's position rather than a contact point.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
		if(col.transform.GetComponent<Hitbox>())
		{
			if(Lookcharacternow)
			{
				return;
			}

			if(col.transform.GetComponent<Hitbox>())
			{
				col.transform.GetComponent<Hitbox>()._Aiproperties.Deathcheck();
			}

			Bulletobj.isKinematic = true;

			Lookcharacternow = true;
			Characterobj = col.transform.gameObject;

			Bullettransform.gameObject.SetActive(false);

			if(Poolmanager.Obj)
			{
				GameObject Hiteffect = Poolmanager.Obj.GetHiteffectobj();

				if(Hiteffect != null)
				{
					Hiteffect.transform.position = transform.position;
				}

				if(Source)
				{
					Source.clip = Clips[1];
					Source.loop = false;
					Source.Play();
				}

			}

			if(UIcontrol.Obj)
			{
				UIcontrol.Obj.Invoke("ShowLevelComplete" , 3f);
			}

		}
    }

}
