/*
 * Drives a settings popup that slides in and out through an animator and switches game audio
 * between full volume and silence. Awake stores the instance in the static Obj and hides the
 * popup, so the popup must start active for that to run. Settingsup shows the popup, while
 * SettingsDown and ShowMenunow fade it and deactivate it one second later.
 */
using UnityEngine;

public class Settingspage : MonoBehaviour
{
		public static Settingspage Obj = null;
		public Animator Setanim;

		public static bool IsMute=false;
		public GameObject Soundon;
		public GameObject Soundoff;


		void Awake ()
		{
				Obj = this;
				this.gameObject.SetActive (false);
		}

		// Use this for initialization
		void Start ()
		{
			
		}

		public void Soundonfunc ()
		{
				IsMute=false;
				CheckSoundStatus ();
				AudioListener.volume = 1;
		}

		public void Soundofffunc ()
		{
				IsMute=true;
				AudioListener.volume = 0;
				CheckSoundStatus ();
		}

		/// <summary>
		/// Hides both icons first, then shows exactly one by IsMute: Soundon while muted, Soundoff
		/// while sound plays.
		/// </summary>
		void CheckSoundStatus ()
		{
				Soundoff.SetActive (false);
				Soundon.SetActive (false);
				if (IsMute) {
						Soundon.SetActive (true);
				} else {
			
						Soundoff.SetActive (true);
				}
				Menupage.Playbuttonsound ();
		}

		public void Settingsup ()
		{
				this.gameObject.SetActive (true);
				Setanim.SetTrigger ("Setin");
				CheckSoundStatus ();
		}

		public void SettingsDown ()
		{
				Setanim.SetTrigger ("Setout");
				Closepopup ();
				Menupage.Playbuttonsound ();
		}

		public void ShowMenunow ()
		{
			
				SettingsDown ();

		}

		public void Closepopup ()
		{
				Menupage.Showfadeobj ();
				// The one-second delay lets the Setout animation play before Disablenow
				// deactivates the popup.
				Invoke ("Disablenow", 1);
		}

		private void Disablenow ()
		{
				this.gameObject.SetActive (false);
		}



}
