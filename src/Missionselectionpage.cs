/*
 * Shows the mission list. Raising it swaps the shared background and audio on Menupage, marks
 * missions as unlocked up to the saved count and scrolls toward the latest one. Awake registers
 * Obj and hides the page, so other pages show it later through Invoke. Picking an unlocked mission
 * stores its 1-based number in UIcontrol.Levelselected and loads its theme scene asynchronously;
 * picking a locked one starts purchase item 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Missionselectionpage : MonoBehaviour {
	public static Missionselectionpage Obj;
	public Animator Setanim;
	public GameObject Levelscontainer,Unlockallchallenges,Loadingset;
	public List<GameObject> Totallocks,Totalunlocks;
	public Scrollbar _scrollrectref;
	public GameObject Levelset1,Levelset2,Levelset3;
	public Color Colorvalue;
	public GameObject MissionPopup;
	public Text MissionText;
	string[] MissionTarget = {"ELIMINATE THE MASS SHOOTER", "TAKE DOWN ALL THE ARMED ATTACKERS", "ELIMINATE THE MASS SHOOTER", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER", "ELIMINATE THE MASS SHOOTER", "HELP THE COPS AND SHOOT THE DON", "ELIMINATE THE SPIES WITH THE SUITCASE", "TAKE DOWN ALL THE ARMED ATTACKERS", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER", "HELP THE COPS AND SHOOT THE ARMED ATTACKERS", "HELP THE COPS AND SHOOT THE DON", "HELP THE COPS AND SHOOT THE DON", "ELIMINATE THE SPIES WITH THE SUITCASE", "TAKE DOWN ALL THE ARMED ATTACKERS", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER" };

	/// <summary>
	/// Theme scene number per mission, indexed by Levelselected minus one; for example mission 5
	/// reads index 4 and loads Theme_2.
	/// </summary>
	int[] SelectTheme = { 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3 };
	void  Awake()
	{
		Obj =this;
		this.gameObject.SetActive (false);
		MissionPopup.SetActive(false);
	}
	public void Missionselectionup()
	{
		Menupage.Obj.Bgimage.gameObject.SetActive (true);
		Menupage.Obj.Bgimage.sprite = Menupage.Obj.Levelsbg;
		Menupage.Obj.BganimStatus (false,Colorvalue);
		this.gameObject.SetActive (true);
		Setanim.SetTrigger ("Setin");
		CheckAllLevels ();
		Menupage.Obj.AudiosourceMenu.mute = true;
		Menupage.Obj.Selectionaudiosource.mute = false;
		// The scroll value is the unlocked count over 15, so 6 unlocked missions give 0.4.
		_scrollrectref.value=PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked) / 15f;

		if (AdManager.instance) {
			AdManager.instance.RunActions(AdManager.PageType.LvlSelection,  UIcontrol.Levelselected, 0);
		}
	}
	public void CheckAllLevels()
	{
		for(int i=0;i<Totallocks.Count;i++)
		{
			Totallocks [i].SetActive (true);
			Totalunlocks [i].SetActive (false);
			// Entries below the unlocked count show as unlocked, so a count of 3 unlocks indices 0
			// to 2. Totalunlocks must be at least as long as Totallocks.
			if(i<PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked))
			{
				Totallocks [i].SetActive (false);
				Totalunlocks [i].SetActive (true);
			}
		}
	}

	public void MissionselectionDown()
	{
		Setanim.SetTrigger ("Setout");
		Closepopup ();
	}

	public void Challengeclicked(int Number)
	{
		// Number is zero-based, so it is playable when below the unlocked count, and it is stored
		// plus one.
		if (Number<PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked)) {
            UIcontrol.Levelselected = Number + 1;
            // This flag makes Menupage.Start open the upgrade page when the menu starts again
            // after Isstarted has been set.
            Menupage.IsFromChallengespage = true;
            GotoIngame();
        } else {
			AdManager.instance.BuyItem(2, true, null);
		}
		Menupage.Playbuttonsound ();
	}

	public void GotoIngame()
	{
		MissionPopup.SetActive(false);
		Loadingset.SetActive(true);
		SceneManager.LoadSceneAsync("Theme_"+SelectTheme[UIcontrol.Levelselected-1]);
	}

	public void Loadinappnow()
	{
		AdManager.instance.BuyItem (2, true, null);

		Menupage.Playbuttonsound ();
	}
	public void ShowUpgradepage()
	{
		MissionselectionDown ();
		Upgradepage.Obj.Invoke ("Upgradeup",0.5f);
		Menupage.Playbuttonsound ();
	}
	public void ShowMenunow()
	{	
		MissionselectionDown ();
		Menupage.Obj.Invoke ("Menupageup",0.5f);
		Menupage.Playbuttonsound ();
	}
	public void Showmodenow()
	{	
		MissionselectionDown ();
		Menupage.Obj.Invoke ("Menupageup",0.5f);
		Menupage.Playbuttonsound ();
	}


	public void Closepopup()
	{
		Menupage.Showfadeobj ();
		Invoke ("Disablenow",1f);
	}
	void Disablenow()
	{
		this.gameObject.SetActive (false);
	}
}
