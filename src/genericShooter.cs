using UnityEngine;

/// <summary>
/// The player's gun: one shot each time the shoot button goes down, along the player's aim, a
/// magazine and its reload, and the zoom of the player camera.
/// </summary>
public class genericShooter : MonoBehaviour {

	public static bool isreloading;

	public static float nextField;				//field of view while zoomed

	public Upgradepage.Weapons[] Allgunspecs;	//one per gun, read at Upgradepage.Gunindexvalue

	public Camera Playercamera;

	public float Range = 500f;

	public float Reloadtime = 2f;

	public LayerMask Shootlayers;				//the ray skips the trigger zones

	int Bulletsleft;
	bool Wasshooting;
	RaycastHit hit;

	void Awake()
	{
		// Statics outlive scene loads, so each scene starts unzoomed with a loaded gun.
		isreloading = false;
		nextField = UIcontrol.Changefieldview;
		UIcontrol.diffval = 60 - UIcontrol.Changefieldview;
	}

	void Start()
	{
		Bulletsleft = Allgunspecs[Upgradepage.Gunindexvalue].Bullets;
	}

	void Update()
	{
		if(UIcontrol.Enableshoot && !Wasshooting && !isreloading && !playercontroller.Obj.IsDead && !playercontroller.Finalbulletnow)
		{
			Shootnow();
		}
		Wasshooting = UIcontrol.Enableshoot;

		Playercamera.fieldOfView = UIcontrol.Enablezoom ? nextField : 60;
		UIcontrol.Obj.Sniperscope.enabled = UIcontrol.Enablezoom;
	}

	void Shootnow()
	{
		Transform Playertransform = playercontroller.Obj.transform;
		Bulletsleft--;

		GameObject Muzzle = Poolmanager.Obj.GetMuzzleeffectobj();
		if(Muzzle)
		{
			Muzzle.transform.position = Playertransform.position;
		}

		if(Physics.Raycast(Playertransform.position, Playertransform.forward, out hit, Range, Shootlayers))
		{
			GameObject Hiteffect = Poolmanager.Obj.GetHiteffectobj();
			if(Hiteffect)
			{
				Hiteffect.transform.position = hit.point;
			}

			Hitbox _Hitbox = hit.transform.GetComponent<Hitbox>();
			if(_Hitbox)
			{
				// Set before the damage, since a killing shot starts the final bullet at once.
				Finalbullet.Finalcharacterpos = hit.point;
				bool isHeadshot = hit.transform.name == "Head";
				_Hitbox.Applydamage(Allgunspecs[Upgradepage.Gunindexvalue].Damage, isHeadshot);
			}
		}

		if(Bulletsleft <= 0)
		{
			isreloading = true;
			Invoke("Reloadnow", Reloadtime);
		}
	}

	void Reloadnow()
	{
		Bulletsleft = Allgunspecs[Upgradepage.Gunindexvalue].Bullets;
		isreloading = false;
	}
}
