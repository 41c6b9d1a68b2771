/*
 * Runs the in-level interface: it reads per-level data by the 1-based static Levelselected and
 * counts the level clock down. The level ends on a complete page or, when time runs out, on a
 * five-second resume offer that falls back to a fail page. Static flags such as Enableshoot,
 * Enablezoom, CheckCrouch and CheckJump carry button input to other gameplay scripts. Button
 * handlers also move the Tutorial's count from 2 up to 8, one step per expected action. Pages that
 * pause the game set Time.timeScale to 0, and their hide methods set it back to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIcontrol : MonoBehaviour
{
		public static int Levelselected = 1;

		public static bool Enableshoot = false;

		public static bool Enablezoom = false;

		public static float Changefieldview = 30;

		public Image Crosshair;
		public Image Sniperscope;

		public static bool CheckCrouch = false;

		public static bool CheckJump = false;

		public static UIcontrol Obj;

		public static int Leveltarget;

		public static int Noofenemieskilled;

		public static int Noofheadshots;

		public GameObject Allcontrols;

		public GameObject Levelcompleteset;

		public GameObject Pauseset;

		public GameObject Resumepageset;

		public GameObject Loadingset;

		public GameObject Mapset;

		public Text Totalkills;

		public Text Totalheadshots;

		public Text Totalreward;

		public Text Nextbuttontext;

		public int[] LevelHealthvalues;

		public int[] LevelRewardvalues;

		public Image Levelstatustitle;

		public Sprite Levelcompletespr;

		public Sprite Levelfailspr;

		public Image Healthvalue;

		public Text Targettext;

		public Image Hiteffect;

		public Image Resumefillimg;

		public Sprite Bloodlevel1;
		public Sprite Bloodlevel2;
		public Sprite Bloodlevel3;

		public Sprite[] Allsniperscopes;

		public List<AIproperties> AllAIagents;

		public int Resumecount = 0;

		public bool Isresumepageopened = false;

		private Tutorial _Tutorialref;

		public AudioSource Ambiencesource;

		public AudioSource Othersoundsource;

		public AudioClip[] Othersoundclips;
		public GameObject Unlockallgunsbtn, Unlockalllevelsbtn;

		public GameObject Chopperalertmessageobj;

		public GameObject Headshotobj;

		public GameObject Tutorialobj;

		public GameObject Causetextobj;

		// Timer
		public Slider _slidervalue;

		public int[] Timervalues;

		public Text Timertext;

		public string[] Levelobjectives;


		public string[] AllLevelCausetexts;

		public Text LevelObjectivetext;
		public Text Levelcausetext;

		public Text LevelCompleteText;

		// Target Page
		public Text TargetText;

		public GameObject TargetPage;

		private float Min;

		private float Sec;

		private string niceTime;

		/// <summary>
		/// Seconds left on the level clock; Start replaces the 60 with the level's Timervalues
		/// entry.
		/// </summary>
		private float LevelTimervalue = 60;

		/// <summary>
		/// Seconds left on the resume offer; reset to 5 whenever the offer opens or expires.
		/// </summary>
		private float timervalue = 5;

		public bool IsTouch = false;



		public Text Loadingtext;
		public string[] RandomLoadingtexts;


		private bool IsLevelfail = false;

		private bool IsLevelcomplete = false;

		public Text Totalcoinstext;


		public static int Sensitivityvalue;

		public Slider _Zoomslider;

		void Awake ()
		{
				Obj = this;
				// Statics outlive the scene, so counters and input flags are zeroed here, or a
				// reloaded level would start with the old values.
				Leveltarget = 0;
				Noofenemieskilled = 0;
				Noofheadshots = 0;
				CheckCrouch = Enablezoom = Enableshoot = false;
		}

		// Use this for initialization
		void Start ()
		{
				Sniperscope.enabled = false;
				Invoke ("Settarget", 1f);
				// Picks the scope sprite for the gun index stored in Upgradepage; that index must
				// lie within Allsniperscopes.
				Sniperscope.sprite = Allsniperscopes [Upgradepage.Gunindexvalue];
				if (Tutorial.Obj) {
						_Tutorialref = Tutorial.Obj;
				}
				Ambiencesource.Play();
				Chopperalertmessageobj.SetActive(false);

				// Levelselected is 1-based, so level 1 reads element 0 of Timervalues,
				// Levelobjectives and AllLevelCausetexts.
				LevelTimervalue = Timervalues [Levelselected - 1];
				LevelObjectivetext.text = Levelobjectives [Levelselected - 1];
				Levelcausetext.text = AllLevelCausetexts[Levelselected - 1];
				// Level 1 shows the tutorial and waits 7 seconds before the target page; other
				// levels wait 1.5 seconds. Invoke runs on scaled time, so these delays stop while
				// timeScale is 0.
				if (Levelselected ==1) {
						Tutorialobj.SetActive(true);
						Invoke ("ShowTargetPage", 7);
				} else {
						Invoke ("ShowTargetPage", 1.5f);
				}

				if (AdManager.instance) {
						AdManager.instance.RunActions(AdManager.PageType.InGame, Levelselected, 0);
				}

				Upgradepage.Showwatchvideopopupcount++;
		}

		void ShowTargetPage ()
		{
				TargetPage.SetActive(true);
				TargetText.text = Levelobjectives [Levelselected - 1];
				// With timeScale at 0, Time.deltaTime is 0, so the level clock in LateUpdate
				// stands still until HideTargetPage runs.
				Time.timeScale = 0;
		}

		public void HideTargetPage ()
		{
				TargetPage.SetActive(false);
				Time.timeScale = 1;
		}

		/// <summary>
		/// Inside FixedUpdate, Time.deltaTime gives the fixed step, so the five-second countdown
		/// follows physics time. The fill shrinks linearly: with 2.5 seconds left it is 0.5. At
		/// zero the counter resets to 5 and the level fails.
		/// </summary>
		void FixedUpdate ()
		{
				if (Isresumepageopened) {
						timervalue -= Time.deltaTime;
						Resumefillimg.fillAmount = timervalue / 5;
						if (timervalue <= 0) {
								timervalue = 5;
								HideResumepage ();
								ShowLevelFail ();
						}
				}
		}


		void LateUpdate ()
		{
				
				// While the resume offer is open or playercontroller.Finalbulletnow is set, the
				// clock stands still.
				if (Isresumepageopened||  playercontroller.Finalbulletnow) {
						return;
				}

				if (LevelTimervalue > 0) {
						LevelTimervalue -= Time.deltaTime;
						// Worked case: 75.4 seconds left gives Min 1 and Sec floor(75.4 - 60) =
						// 15, shown as 1:15; 9.8 seconds gives 0:09.
						Min = Mathf.FloorToInt (LevelTimervalue / 60);
						Sec = Mathf.FloorToInt (LevelTimervalue - Min * 60);
						niceTime = string.Format ("{0:0}:{1:00}", Min, Sec);
						Timertext.text = niceTime;
				} else {
						// ShowResuemPage sets Isresumepageopened, so the early return above stops
						// it from being called again on later frames.
						ShowResuemPage ();
				}
		}


		public void Settarget ()
		{
				Targettext.text = Noofenemieskilled + " / " + Leveltarget;
		}

		public void Shootnow ()
		{
				Enableshoot = true;
			
				Virtualjoystick.StoreFingerId1 ();
		}

		public void Stopshootnow ()
		{
				Enableshoot = false;
				Virtualjoystick.Fingerid1 = -1;
				// Tutorial step 2 expects a shot. Releasing the button moves it to step 3 and
				// stops the shoot button image from receiving touches.
				if (_Tutorialref && _Tutorialref.count == 2) {
						_Tutorialref.count = 3;
						_Tutorialref.Shootbtn.raycastTarget = false;
						_Tutorialref.Enabletexts (3);
				}
		}

		public void CheckZoomstatus ()
		{
		
				// Each press toggles zoom. Clip 1 plays on zooming in and clip 0 on zooming out,
				// and the crosshair is hidden only while zoomed.
				Enablezoom = !Enablezoom;
				if (Enablezoom) {
						Crosshair.enabled = (false);
						Playothersoundsource (1);
				} else {
						Playothersoundsource (0);
						Crosshair.enabled = (true);
				}

				// A zoom press at step 3 moves to 4 and calls Tutorial's Enablezoomoutbutton after
				// two seconds. The next press, at step 4, moves to 5 and unlocks the jump button.
				if (_Tutorialref && _Tutorialref.count == 3) {
						_Tutorialref.count = 4;
						_Tutorialref.Zoombtn.raycastTarget = false;
						_Tutorialref.Disablealltexts ();
						_Tutorialref.Invoke ("Enablezoomoutbutton", 2);
				} else if (_Tutorialref && _Tutorialref.count == 4) {
						_Tutorialref.count = 5;
						_Tutorialref.Zoombtn.raycastTarget = false;
						_Tutorialref.Jumpbtn.enabled = true;
						_Tutorialref.Jumpbtn.raycastTarget = true;
						_Tutorialref.Enabletexts (7);
				}
		}

		public void CheckCrouchStatus ()
		{
				// Entering crouch plays Crouchmode and clip 5, and leaving it plays Normalmode and
				// clip 6. Tutorial steps 6 to 7 and 7 to 8 follow these two directions, and step 8
				// re-enables all buttons.
				CheckCrouch = !CheckCrouch;
				if (CheckCrouch) {
						if (playercontroller.Obj) {
								playercontroller.Obj.Playercamanim.SetTrigger ("Crouchmode");
						}

						if (_Tutorialref && _Tutorialref.count == 6) {
								_Tutorialref.count = 7;
								_Tutorialref.Enabletexts (6);
						}
						Playothersoundsource (5);
				} else {
					if (playercontroller.Obj) {
						playercontroller.Obj.Playercamanim.SetTrigger ("Normalmode");
					}

					if (_Tutorialref && _Tutorialref.count == 7) {
						_Tutorialref.count = 8;
						_Tutorialref.Enabletexts (8);
						_Tutorialref.Crouchbtn.raycastTarget = false;
						_Tutorialref.Jumpbtn.enabled = true;
						_Tutorialref.Jumpbtn.raycastTarget = true;
						_Tutorialref.Enabelallbuttons ();
					}
					Playothersoundsource (6);
				}
		}


		public void CheckJumpfunc ()
		{
				if (_Tutorialref && _Tutorialref.count == 5) {
						_Tutorialref.Crouchbtn.raycastTarget = true;
						_Tutorialref.Crouchbtn.enabled = true;
						_Tutorialref.count = 6;
						_Tutorialref.Enabletexts (5);
				}

				// While crouched, the jump button only stands the player up. CheckJump is set only
				// when standing and stays true until DisableJumpe clears it.
				if (CheckCrouch) {
						CheckCrouchStatus ();
				} else {
						CheckJump = true;
				}
		}

		public void DisableJumpe ()
		{
				CheckJump = false;
		}

		public void CheckTouchStart ()
		{
				IsTouch = true;
		}

		public void CheckTouchEnd ()
		{
				IsTouch = false;
		}

		public void Showpauseset ()
		{
				Time.timeScale = 0;
				Pauseset.SetActive (true);
		}

		public void Hidepauseset ()
		{
				Time.timeScale = 1;
				Pauseset.SetActive (false);
		}

		public void Gotohomenow ()
		{
				Loadingtext.text = RandomLoadingtexts [Random.Range (0, RandomLoadingtexts.Length)];
				Loadingset.SetActive (true);
				// Loads the Menu scene in the background while the loading page shows a randomly
				// picked text.
				SceneManager.LoadSceneAsync ("Menu");
		}

		public void ShowLevelComplete ()
		{

				// The flag makes every call after the first return at once.
				if (IsLevelcomplete) {
						return;
				}
				IsLevelcomplete = true;
				Enableshoot = false;
				Hidepauseset ();
		

				Unlockallgunsbtn.SetActive (true);
				Unlockalllevelsbtn.SetActive (false);

				LevelCompleteText.text = "NEXT LEVEL UNLOCKED";


				Allcontrols.SetActive (false);
				Levelcompleteset.SetActive (true);
				Debug.Log ("Show levelcomplete page...");

				Nextbuttontext.text = "NEXT";
				Totalkills.text = Noofenemieskilled.ToString ();
				Totalheadshots.text = Noofheadshots.ToString ();
				// The reward shown uses LevelRewardvalues[Levelselected], and it is paid only when
				// this level is at or beyond the stored unlocked-mission count. Example: with a
				// stored count of 3, finishing level 3 raises it to 4 and adds the cash; replaying
				// level 2 adds nothing, though the amount still shows.
				Totalreward.text = LevelRewardvalues [Levelselected].ToString ();
				if (Levelselected >= PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked)) {
						PlayerPrefs.SetInt (Upgradepage.Totalmissionsunlocked, PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked) + 1);
						Upgradepage.Addcash (LevelRewardvalues [Levelselected]);
				}
				Playothersoundsource (2);
				Ambiencesource.Stop ();
				CheckCash ();
				Causetextobj.SetActive(false);

				if (AdManager.instance) {
						AdManager.instance.RunActions(AdManager.PageType.LC, Levelselected, Upgradepage.CheckCash());
				}
		}




		public void ShowLevelFail ()
		{
				// Same one-shot guard as completion; AI agents are disabled and the reward reads
				// 0.
				if (IsLevelfail) {
						return;
				}
				IsLevelfail = true;
				Enableshoot = false;
				Hidepauseset ();
		
				DisEngageallAgents ();
				Unlockallgunsbtn.SetActive (false);
				Unlockalllevelsbtn.SetActive (true);

				LevelCompleteText.text = "MISSION FAILED!";


				Allcontrols.SetActive (false);
				Levelcompleteset.SetActive (true);
				Nextbuttontext.text = "RETRY";
				Totalkills.text = Noofenemieskilled.ToString ();
				Totalheadshots.text = Noofheadshots.ToString ();
				Totalreward.text = "0";
				Playothersoundsource (3);
				Ambiencesource.Stop ();
				CheckCash ();
				Causetextobj.SetActive(false);

				if (AdManager.instance) {
						AdManager.instance.RunActions(AdManager.PageType.LF, Levelselected, 0);
				}
		}

		public void Playothersoundsource (int indexvalue)
		{
				// Replaces whatever clip the shared source was playing, so only one of these
				// effects sounds at a time; the index must lie within Othersoundclips.
				Othersoundsource.clip = Othersoundclips [indexvalue];
				Othersoundsource.Play ();
		}

		public void ShowResuemPage ()
		{
				// Freezes every AI agent and restarts the five-second countdown that FixedUpdate
				// runs; Time itself is not paused.
				DisEngageallAgents ();
				timervalue = 5;
				Resumepageset.SetActive (true);
				Isresumepageopened = true;
				Playothersoundsource (4);
				if (AdManager.instance) {
						AdManager.instance.RunActions(AdManager.PageType.PreLF, Levelselected, 0);
				}
		}

		public void Watchvideobuttonclicked ()
		{
				if (AdManager.instance) {
						// The callback resumes only when the ad reports true; otherwise the
						// countdown keeps running and ends in a fail.
						AdManager.instance.ShowRewardVideoWithCallback(delegate(bool result) {
								if(result) {
										Resumegame ();
								}
						});
				}
		}

		
		public void WatchvideGetReward ()
		{
				if (AdManager.instance) {
						AdManager.instance.ShowRewardVideoWithCallback(delegate(bool result) {
								if(result) {
									// A completed reward video adds 1000 cash and refreshes the
									// coin text.
									Upgradepage.Addcash(1000);
									CheckCash();
								}
						});
				}
		}

		public void HideResumepage ()
		{
				Resumepageset.SetActive (false);
				Isresumepageopened = false;
		}

		public void Resumegame ()
		{
				HideResumepage ();
				EnableEngageallAgents ();
				// Revives the player and raises hitpoints to at least 50, then grants a fresh 60
				// seconds whatever the level's own Timervalues entry is.
				playercontroller.Obj.IsDead = false;
				if (playercontroller.Obj.hitpoints < 50) {
						playercontroller.Obj.hitpoints = 50;
						Healthvalue.fillAmount = (playercontroller.Obj.hitpoints / 100);
				}

				LevelTimervalue = 60;

				if (AdManager.instance) {
						AdManager.instance.RunActions(AdManager.PageType.InGame, Levelselected, 0);
				}
		}

		public void DisEngageallAgents ()
		{
				for (int i = 0; i < AllAIagents.Count; i++) {
						AllAIagents [i].Disableallcomponents ();
				}
		}

		public void EnableEngageallAgents ()
		{
				for (int i = 0; i < AllAIagents.Count; i++) {
						AllAIagents [i].Enableallcomponents ();
				}
		}


		
		public void Showmoregamesfunc ()
		{
		}



		void CheckCash ()
		{
				Totalcoinstext.text = Upgradepage.CheckCash ().ToString ();
		}

		public void CheckSlidervalue ()
		{
				Debug.Log ("Sensitivityvalue" + _slidervalue.value);
		}

		/// <summary>
		/// Read by CheckZoomSlidervalue as the zoom range; while it stays 0, every slider position
		/// keeps the view at 60.
		/// </summary>
		public static float diffval = 0;

		public void CheckZoomSlidervalue ()
		{
				// Slider changes are ignored during a reload.
				if (genericShooter.isreloading) {
						return;
				}
				// Values at or below 0.05 count as zoomed out, with a field of 60. Above that, the
				// field is 60 - diffval * value, so diffval 40 and value 0.5 give 40. Of the two
				// crosshair assignments in each branch the later wins, so the crosshair shows only
				// when zoomed out.
				if (_Zoomslider.value <= 0.05f) {
						Enablezoom = false;
						Playothersoundsource (0);
						Crosshair.enabled = (false);
						genericShooter.nextField = 60;
						Crosshair.enabled = (true);
				} else {
						Enablezoom = true;
						Playothersoundsource (1);
						Crosshair.enabled = (true);
						genericShooter.nextField = 60 - (diffval * _Zoomslider.value);
						Crosshair.enabled = (false);
				}
		}
}
