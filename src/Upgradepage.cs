using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Upgradepage : MonoBehaviour
{
   public static Upgradepage Obj;
	
	public Animator Setanim;
	public GameObject Upgradecam;
	public GameObject Buytbutton;
	public GameObject Playbutton;
	public GameObject Loadingset;
    public int[] Bikescosts;
    public Text _Pricetext;
	public Text Availablecahtext;
	public static string Gunsunlocked="Gunsunlockedsnipershooter";
	public static string Totalcash="Totalcashsnipershooter";
	public static string Totalmissionsunlocked="Totalmissionsunlockedsnipershooter";
	public static string Sensitivityvalue="Sensitivityvaluesnipershooter";
	public GameObject Allweapons;
	public static string onetimepurchase="onetimepurchase";
	public GameObject Unlockallbutton;
	public GameObject Camobj;
	public GameObject Camlookobj;
	public GameObject Watchvideopopup;
	
	public Text Assignpower;
	public Text Assigndamage;
	public Text Assignbullets;
	
	public Image Nextbutton;
	public Image Previousbutton;
	
	[Header("Gun settings")]
	public Weapons[] UpgradeWeapons;
	
	 private Vector3 pos;
	float timervalue;
	
	private float timevalue;
	
	public static int Showwatchvideopopupcount;
	
	public List<GameObject> Allguns;
	
	public Color Colorvalue;
	
	public Animator Gunanim;
	
	public static int Gunindexvalue;
    private Color col;
	//Select scene on the basis of selected level
    int[] SelectTheme= { 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3 };
	//if watch video popup is opened or not
    bool IsWatchvideopopupopened;



    private void Awake()
    {
		Obj = this;
		
		//Disable gameobject value
		gameObject.SetActive (false);
		Upgradecam.SetActive (false);
    }
	private void LateUpdate ()
	{
	}
	//Called through other scripts 
	public void Upgradeup ()
	{
		//Activate all guns
		if (Allweapons) {
			Allweapons.SetActive (true);
		}
		
		//Active upgrade page and move animation gameobject up
		gameObject.SetActive (true);
		// The page must be active before the trigger is set, because an inactive Animator does not
		// run.
		Setanim.SetTrigger ("Setin");
		
		Upgradecam.SetActive (true);
		
		//Update guns and update cash text
		CheckGuns ();
		CheckCashfunc ();
		
		Menupage.Obj.Bgimage.sprite = Menupage.Obj.Upgradebg;
		Menupage.Obj.Bgimage.gameObject.SetActive (false);
		Menupage.Obj.BganimStatus (false, Colorvalue);
		
        //Set audio source off and on for Menu and Upgrade pages
        Menupage.Obj.AudiosourceMenu.mute = true;
        Menupage.Obj.Selectionaudiosource.mute = false;
		
			if(AdManager.instance)
			{
				//Activate admanager setting for upgrade page
				AdManager.instance.RunActions (AdManager.PageType.Upgrade, UIcontrol.Levelselected, 0);
			}
		}

	//Move animation from up to down
	public void UpgradeDown()
	{
		//Disable all guns that we enabled
		if(Allweapons)
		{
			Allweapons.SetActive(false);
			
		}
		
		Setanim.SetTrigger ("Setout");
		Closepopup();
	}
	
	//Play button is clcikced
	public void Playbuttonclicked()
	{
		//Set Camera off
		Upgradecam.SetActive (false);
		//Set this page off
		gameObject.SetActive (false);
		//Invoke Missions page after 0.5 sec
		Missionselectionpage.Obj.Invoke ("Missionselectionup",0.5f);
		//Play button sound
		Menupage.Playbuttonsound();
	}
	
	//Go to gameplay scene
	void Gotoscene ()
	{
		//Goto scene of the selected level's theme
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("Theme_"+SelectTheme[UIcontrol.Levelselected-1]);

	}
	//Next button clicked
	public void Nextbuttonclicked()
	{
		// Clamped, so at the last gun the index stays the same and the page only refreshes.
		if(Gunindexvalue<Allguns.Count-1)
		{
			Gunindexvalue++;
		}
		//Update guns
		CheckGuns();
		//Play button sound
		Menupage.Playbuttonsound();
		
		Gunanim.SetTrigger("Rotateonce");

	}
	
	//previous button clicked
	public void Prevbuttonclicked()
	{
		if(Gunindexvalue>0)
		{
			Gunindexvalue--;
		}
		
		//update guns
		CheckGuns();
		//play button sound
		Menupage.Playbuttonsound();

			Gunanim.SetTrigger("Rotateonce");
		
	}
	
	//Store page clicked
	public void ShowStorenow()
	{
		//Down Animation	
		UpgradeDown();
		//Show store page
		Storepage.Obj.Invoke("Storeup",0.5f);
		//Play button sound
		Menupage.Playbuttonsound();
	}
	
	//Menu button clicked
	public void ShowMenunow()
	{
		UpgradeDown();
		Menupage.Obj.Invoke("Menupageup",0.5f);
		Menupage.Playbuttonsound();
	}
	
	//Back button clicked
	public void Backbuttonclicked()
	{
		//Challenges clicked
		if(Menupage.IsFromChallengespage)
		{
			UpgradeDown();
			Missionselectionpage.Obj.Invoke("Missionselectionup",0.5f);
		}
		//Day night mode clicked
		if(Menupage.IsFromDayNightmodepage)
		{
			UpgradeDown();
		}
		//Multiplayer page clicked
		if(Menupage.IsMultiplayer)
		{
			UpgradeDown();
		}
		//Play button soind
		Menupage.Playbuttonsound();
	}
	
	//Close popups
	public void Closepopup ()
	{
		//Show fade and disable page after a second
		Menupage.Showfadeobj();
		// Deactivation is delayed by one second so the fade and the "Setout" animation can play on
		// the still-active page.
		Invoke("Disablenow",1f);
		
	}
	
	//Disable page if opened
	void Disablenow()
	{
		//Disable camera
		Upgradecam.SetActive(false);
		//Disable upgrade
		gameObject.SetActive(false);
		//Active Bfg image for menu page
		Menupage.Obj.Bgimage.gameObject.SetActive(true);
	}
	
	//Check guns
	public void CheckGuns()
	{
		//Disable buttons
		Buytbutton.SetActive(false);
		Playbutton.SetActive(false);
		
		//Get gun array
		char[] array = PlayerPrefs.GetString (Gunsunlocked).ToCharArray ();
		// Reads the flag for the shown gun. The saved string is expected to be set by
		// Initializedata first; a shorter string throws here.
		if (array [Gunindexvalue] == '1') {
			//if gun is unlocked then show play button
			Playbutton.SetActive (true);
		} else {
			//if gun is locked then show buy button
			Buytbutton.SetActive (true);
			_Pricetext.text = Bikescosts [Gunindexvalue].ToString();
		}
		
		//Update gun specs
		Assigndamage.text=UpgradeWeapons[Gunindexvalue].Damage.ToString();
		Assignpower.text=UpgradeWeapons[Gunindexvalue].Powervalue.ToString();
		Assignbullets.text=UpgradeWeapons[Gunindexvalue].Bullets.ToString();
    
		
		 //Upadte color for next and previous button
		 //if not then color is dark
        col = Previousbutton.color;
        // Both arrows are reset to full alpha first, so a button dimmed at an earlier end does not
        // stay dimmed.
        col.a = 1f;
        Previousbutton.color = col;
        Nextbutton.color = col;
       if (Gunindexvalue <= 0)
        {
            col.a = 0.5f;
            Previousbutton.color = col;
        }
        // The next button is dimmed at the last gun, where Nextbuttonclicked stops.
        if (Gunindexvalue >= Allguns.Count-1)
        {
            col.a = 0.5f;
            Nextbutton.color = col;
        }
		//Show specific gun
		
		for(int i=0;i<Allguns.Count;i++)
		{
			Allguns[i].SetActive(false);
		}
		
		// Only the selected gun model is left active. All others are switched off in the loop
		// above.
		Allguns[Gunindexvalue].SetActive(true);
		
		
	}
	
	//Buy guns after checking cash 
	public void Purchasegunnow()
	{
		
		// Cash exactly equal to the price is enough, so cash can drop to zero but the purchase
		// itself never makes it negative.
		if(CheckCash()>=Bikescosts[Gunindexvalue])
		{
			
			//Unlock gun and check guns again, deduct cash and check cash again
			Unlockgunnow(Gunindexvalue);
			// The price is read again below, after this call, so Gunindexvalue must not change
			// between the unlock and the cash deduction.
			CheckGuns();
			//Deduct cash
			Deductcash(Bikescosts[Gunindexvalue]);
		}
			else
		{
			//Show inapp purchases if player do not have cash
			Debug.Log("Load in app now");
			// When cash is short, no gun is unlocked and no cash is deducted; the purchase offer
			// is shown instead.
			if(AdManager.instance)
			{
				AdManager.instance.BuyItem (1, true, null);
			}
		}
		
		//Gun check function 
		CheckGuns();
		//Check cash again
	    CheckCashfunc();
	//Button soudn plays
	Menupage.Playbuttonsound();
	}
	
	//Switch to the first gun that is not unlocked
	public void Checkwatchvideopopup ()
	{
		// While the popup is open, the selected gun is left unchanged.
		if (IsWatchvideopopupopened) {
			return;
		}
		
		//Open gun that is not unlocked
		int indexvalue=0;
		char[] getvalue= PlayerPrefs.GetString (Gunsunlocked).ToCharArray ();		
		// Finds the first locked gun. If every gun is owned, indexvalue stays 0 and the first gun
		// is shown.
		for (int i=0;i<Allguns.Count;i++) {
			if(getvalue[i]=='0')
			{
				indexvalue=i;
				break;
			}
		}
		
		//Update guns
		for (int i = 0; i < Allguns.Count; i++) {
			Allguns [i].SetActive (false);
		}
		
		Allguns [indexvalue].SetActive (true);
		Gunindexvalue = indexvalue;
		
	}
	//Close watch popup
	public void Closewatchvideopopup ()
	{
		Watchvideopopup.SetActive (false);
		CheckGuns ();
		
		//Play menu page after showing video popup
		if(Menupage.Obj)
		{
			if(Menupage.Obj.IsMenupageopened)
			{
				
				//Update levels is Challenges page
				Menupage.Obj.ShowUpgradenow();
				// Selects the highest unlocked mission, which starts at 1.
				UIcontrol.Levelselected=PlayerPrefs.GetInt(Totalmissionsunlocked);
				Menupage.IsFromChallengespage=true;
			}
		}
	}
	//Watch video show and unlock gun
	public void Watchvideounlockgun ()
	{
		
		//Show admanager watch video and unlock gun if the video is completed
		if (AdManager.instance) {
			// The gun is unlocked only when the callback reports a completed video. It uses
			// Gunindexvalue as it is when the callback runs, which may differ from when the video
			// started.
			AdManager.instance.ShowRewardVideoWithCallback ((bool result) => {
				if (result) {
					Unlockgunnow (Gunindexvalue);
					CheckGuns ();
					Closewatchvideopopup ();
				}
			});
		}
	}
	
	//Initialize the PlayerPrefs values
	public static void Initializedata ()
	{
		if (!PlayerPrefs.HasKey (Gunsunlocked)) {
			// Each char is one gun's lock flag, indexed by Gunindexvalue: '1' means owned, '0'
			// means locked. Only the first gun starts unlocked. Other code indexes this string
			// directly, so it must hold at least as many chars as Allguns and Bikescosts have
			// entries.
			PlayerPrefs.SetString (Gunsunlocked, "10000000000000000000000");
		}
		//Total cash
		if (!PlayerPrefs.HasKey (Totalcash)) {
			PlayerPrefs.SetInt (Totalcash, 0);
		}
		//Total missions
		if (!PlayerPrefs.HasKey (Totalmissionsunlocked)) {
			PlayerPrefs.SetInt (Totalmissionsunlocked, 1);
		}
		//One time purchse
		if (!PlayerPrefs.HasKey (onetimepurchase)) {
			PlayerPrefs.SetInt (onetimepurchase, 1);
		}
		//sensitivity
		if (!PlayerPrefs.HasKey (Sensitivityvalue)) {
			PlayerPrefs.SetInt (Sensitivityvalue, 5);
		}
	}
	
	
	//Update cash on ui
	public void CheckCashfunc()
	{
		Availablecahtext.text=CheckCash().ToString();
	}
	//Unlock gun
	public static void Unlockgunnow(int indexvalue)
	{
		char[] array= PlayerPrefs.GetString(Gunsunlocked).ToCharArray();
   			// Replaces one char in place, so the string keeps its length. An index past the end
   			// throws and nothing is saved.
   			array[indexvalue]='1';
			PlayerPrefs.SetString(Gunsunlocked,new string(array));

	}
	
	//Add cash
	public static void Addcash(int Cashvalue)
	{
		// The sum is not checked, so very large totals overflow int.
		PlayerPrefs.SetInt(Totalcash,PlayerPrefs.GetInt(Totalcash)+Cashvalue);
	}
	
	//deduct cash
	public static void Deductcash(int Cashvalue)
	{
		// No lower bound is applied here; callers are expected to check CheckCash first, as
		// Purchasegunnow does.
		PlayerPrefs.SetInt(Totalcash,PlayerPrefs.GetInt(Totalcash)-Cashvalue);
	}
	
	//check cash
	public static int CheckCash()
	{
		return PlayerPrefs.GetInt(Totalcash);
	}
	
	
	//Gun settings
	[System.Serializable]
	public class Weapons
{
    [Header ("Specs")]
	[Range(0, 1000)] public int Powervalue;
	[Range(0, 150)] public int Damage;
	[Range(0, 100)] public int Bullets=0;
	
	
	}
}
