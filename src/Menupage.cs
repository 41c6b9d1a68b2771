/*
 * Drives the main menu screen and holds state shared across screens: a static Obj reference set in
 * Awake, static mode flags, audio sources and the background image that other pages switch. Start
 * resets the background and plays both audio tracks with only the menu track audible. When the
 * menu starts again after a challenge, with Isstarted already set and IsFromChallengespage true,
 * Start goes straight to the upgrade page. Leaving the menu triggers the Setout animation, shows
 * the shared fade object and deactivates this object one second later, while the target page is
 * raised by a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Menupage : MonoBehaviour {
	public static Menupage Obj=null;
	public Animator Setanim;
	public Animator Bganim;
	public GameObject Fadeobj;
	public static bool Isstarted;
	public AudioSource AudiosourceMenu;
	public AudioSource Selectionaudiosource;
	public static bool Checkistwoway;
	public static bool Missionmode;
	public static bool Nightmode;
	public static bool IsMultiplayer;
	public static bool IsFromChallengespage;
	public static bool IsFromDayNightmodepage;
	public Image Bgimage;
	public Sprite Normlabg,Levelsbg,Upgradebg;
	public GameObject Loadingset;
	public AudioSource Butttonsound;

	public Color Colorvalue;
	public static bool IsWatchvideopopupshown;
	public bool IsMenupageopened = false;
	void Awake()
	{
		Obj = this;
		Upgradepage.Initializedata ();	
	}
	// Use this for initialization
	void Start () 
	{
		
			Bgimage.sprite = Normlabg;
			
			// Isstarted is static, so it keeps its value across scene loads; only the first Start
			// in the process takes this branch.
			if (!Isstarted) {
				Isstarted = true;
				IsMenupageopened = true;


			} else if (IsFromChallengespage) {
					ShowUpgradenow ();
			}
			AudiosourceMenu.Play ();
			Selectionaudiosource.Play ();
			Loadingset.SetActive (false);
		Obj.AudiosourceMenu.mute = false;
		Obj.Selectionaudiosource.mute = true;
		
		if (Bganim != null) 
		{
			// The background animator runs at 1.5 scale; BganimStatus(false) puts it back to unit
			// scale and centres it.
			Bganim.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		}
		
		if (AdManager.instance) {
			AdManager.instance.RunActions(AdManager.PageType.Menu, 1, 0);
		}
	}

	#region UIEvents
	public void Menupageup()
	{
		this.gameObject.SetActive (true);
		Setanim.SetTrigger ("Setin");
		Bgimage.gameObject.SetActive (true);
		Bgimage.sprite = Normlabg;
		BganimStatus (true, Colorvalue);
		Obj.AudiosourceMenu.mute = false;
		Obj.Selectionaudiosource.mute = true;
		IsMenupageopened = true;

	}
	public void MenupageDown()
	{
		Setanim.SetTrigger ("Setout");
		Closepopup ();
		IsMenupageopened = false;
	}
	public void ShowChallengespage()
	{
		// The half-second delay gives the Setout animation time to play before the next page
		// slides in.
		Missionselectionpage.Obj.Invoke ("Missionselectionup",0.5f);
		MenupageDown ();
		Playbuttonsound ();
	}
	public void ShowUpgradenow()
	{
		Upgradepage.Obj.Invoke ("Upgradeup",0.5f);
		MenupageDown ();
		Playbuttonsound ();
	}

	public void ShowSettingsnow()
	{
		Settingspage.Obj.Invoke ("Settingsup",0f);
		Playbuttonsound ();
	}
	public void Closepopup()
	{
		Showfadeobj ();
		Invoke ("Disablenow",1f);
	}
	void Disablenow()
	{
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// Showfadeobj and Playbuttonsound are static but go through Obj, so a Menupage must have run
	/// Awake before either is called.
	/// </summary>
	public static void Showfadeobj()
	{
		Obj.Fadeobj.SetActive (true);
	}
	public  void Showachievements()
	{
	}
	public  void Showleaderboard()
	{
	}

	#endregion   // event systems

	#region Helpers
	public  void BganimStatus(bool status,Color colorvalue)
	{
		if(Bganim==null)
		{
			return;
		}
		Bganim.enabled = status;
		Bganim.GetComponent<Image> ().color = colorvalue;
		if (status) 
		{
			Bganim.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		}
		if (!status) {
			Bganim.transform.localScale = Vector3.one;
			Bganim.transform.localPosition = Vector3.zero;
		}
	}
	public static void Playbuttonsound()
	{
		Obj.Butttonsound.Play ();
	}
	#endregion
}
