/*
 * Deactivates its own object on enable when saved progress has reached the threshold for the
 * chosen button type. Progress comes from PlayerPrefs under keys held by Upgradepage: the gun
 * count is the number of '1' characters in the saved unlock string, and missions unlocked is a
 * saved integer. The threshold for both is 15.
 */
using UnityEngine;

public class Checkunlockbutton : MonoBehaviour 
{
	public enum Buttonstats{unlockallbikes,unlockallchallenges,Unlockall,Noads}
	public Buttonstats _Currentbuttonstatus;
	// Use this for initialization
	void OnEnable () {
		Checkbuttonstatus ();
	}

	public void Checkbuttonstatus()
	{
		if (_Currentbuttonstatus == Buttonstats.unlockallbikes) {
			int count = 0;		
			char[] total = PlayerPrefs.GetString (Upgradepage.Gunsunlocked).ToCharArray ();
			for (int i = 0; i < total.Length; i++) {
				if (total [i] == '1') {
					count = count + 1;
				}
			}
			if (count >= 15) {
				this.gameObject.SetActive (false);
			}
		}

		if (_Currentbuttonstatus == Buttonstats.unlockallchallenges) {
			if (PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked) >= 15) {
				this.gameObject.SetActive (false);
			}
		}
		if (_Currentbuttonstatus == Buttonstats.Unlockall) {
			int count = 0;		
			char[] total = PlayerPrefs.GetString (Upgradepage.Gunsunlocked).ToCharArray ();
			for (int i = 0; i < total.Length; i++) {
				if (total [i] == '1') {
					count = count + 1;
				}
			}
			// The button is hidden only when both counts reach 15, so 15 guns with 14 missions
			// keeps it shown.
			if (PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked) >= 15 && count >= 15) {
				this.gameObject.SetActive (false);
			}
		}
		if (_Currentbuttonstatus == Buttonstats.Noads) {
			int count = 0;		
			char[] total = PlayerPrefs.GetString (Upgradepage.Gunsunlocked).ToCharArray ();
			for (int i = 0; i < total.Length; i++) {
				if (total [i] == '1') {
					count = count + 1;
				}
			}
			// Unlike Unlockall, either count reaching 15 hides the button.
			if (PlayerPrefs.GetInt (Upgradepage.Totalmissionsunlocked) >= 15 || count >= 15) {
				this.gameObject.SetActive (false);
			}
		}
	}
}
