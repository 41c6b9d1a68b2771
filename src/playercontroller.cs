using UnityEngine;

/// <summary>
/// The sniper: his health with the health bar and blood overlay, his death, the jump and the start of
/// the final-bullet shot. Only the selected gun is shown in his hands.
/// </summary>
public class playercontroller : MonoBehaviour {

	public static playercontroller Obj;

	public static bool Finalbulletnow;		//final bullet is flying

	public Animator Playercamanim;			//camera animator: Shake, Crouchmode, Normalmode, Jump

	public GameObject Finalbulletobj;		//inactive object that carries Finalbullet

	public GameObject[] Allguns;			//gun models, one per gun

	public bool IsDead;

	public float hitpoints = 100;

	void Awake()
	{
		Obj = this;
		// Static, so it is cleared at each scene start.
		Finalbulletnow = false;
	}

	void Start()
	{
		for (int i = 0; i < Allguns.Length; i++)
		{
			Allguns[i].SetActive(i == Upgradepage.Gunindexvalue);
		}
	}

	void Update()
	{
		if(UIcontrol.CheckJump)
		{
			Playercamanim.SetTrigger("Jump");
			UIcontrol.Obj.DisableJumpe();
		}
	}

	public void DamagePlayer(float Damage)
	{
		if(IsDead)
		{
			return;
		}

		hitpoints -= Damage;
		UIcontrol.Obj.Healthvalue.fillAmount = hitpoints / 100;

		// The blood overlay darkens as health falls below two thirds and one third.
		UIcontrol.Obj.Hiteffect.enabled = true;
		if(hitpoints > 66)
		{
			UIcontrol.Obj.Hiteffect.sprite = UIcontrol.Obj.Bloodlevel1;
		}
		else if(hitpoints > 33)
		{
			UIcontrol.Obj.Hiteffect.sprite = UIcontrol.Obj.Bloodlevel2;
		}
		else
		{
			UIcontrol.Obj.Hiteffect.sprite = UIcontrol.Obj.Bloodlevel3;
		}

		if(hitpoints <= 0)
		{
			IsDead = true;
			UIcontrol.Obj.ShowResuemPage();
		}
	}

	/// <summary>
	/// Sends the final bullet from the player toward Finalbullet.Finalcharacterpos; Finalbullet does
	/// the rest.
	/// </summary>
	public void Enablefinalbulletnow()
	{
		Finalbulletnow = true;
		Finalbulletobj.transform.position = transform.position;
		Finalbulletobj.transform.LookAt(Finalbullet.Finalcharacterpos);
		Finalbulletobj.SetActive(true);
	}
}
