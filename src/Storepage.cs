/*
 * Runs the store popup: Storeup activates it, plays its entry trigger, shows the cash total read
 * from Upgradepage and highlights one button at random. StoreDown fades the popup and deactivates
 * it after a second; Showupgradenow does the same and opens Upgradepage's popup half a second
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Storepage : MonoBehaviour
{

	public static Storepage Obj;
	public Animator Setanim;
	   
	public static bool IsMute=false;


	public Text Availablecashtext;

	public GameObject[] Allbuttons;

	public Animator[] Allanimators;

	void Awake ()
	{
		Obj=this;
		this.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
			
	}



	public void Storeup()
	{
		this.gameObject.SetActive(true);
		Setanim.SetTrigger("Setin");
		CheckCash();

		for(int i=0;i<Allanimators.Length;i++)
		{
			Allanimators[i].enabled=false;
		}

		// Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1, and
		// Allbuttons must be at least that long. If the chosen button is hidden, no animator runs
		// this time.
		int randr_index=Random.Range(0,Allanimators.Length);
		if(Allbuttons[randr_index].activeSelf)
		{
			Allanimators[randr_index].enabled=true;
		}

	}

	public void StoreDown()
	{
		Setanim.SetTrigger ("Setout");
		Closepopup ();
	}



	public void Showupgradenow()
	{
		StoreDown();
		Upgradepage.Obj.Invoke("Upgradeup",0.5f);
		Menupage.Playbuttonsound();
	}



	public void Closepopup()
	{
		Menupage.Showfadeobj();
		Invoke("Disablenow",1);
	}

	private void Disablenow()
	{
		this.gameObject.SetActive(false);
	}


	public void CheckCash()
	{
		Availablecashtext.text=Upgradepage.CheckCash().ToString();
	}

}
