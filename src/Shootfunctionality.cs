/*
 * Drives an AI shooter through a timed loop of shooting, crouching and standing. Start picks a
 * first step at random for every type except Shootplayer. Each step then checks the animator is
 * enabled, sets a trigger, schedules the next step with Invoke and toggles the shoot particle, so
 * the cycle runs Shootnow, Hidenow, Standnow, Shootnow until the animator is disabled.
 */
using UnityEngine;

public class Shootfunctionality : MonoBehaviour {

    public Shootplayertype _Currentplayertype; // indicate weather the player is a cop or gangster guy
    public Animator _playeranim;
    public AIproperties _AIproperties;
    public GameObject Shootparticle;

    public enum Shootplayertype
    {
        Gangster,
        Cop,
        Shootplayer,
        Crowd
    }

	// Use this for initialization
	void Start() {
        _AIproperties.Shoudlrunaway = false;
        Shootparticle.SetActive(false);

        // Integer range gives 1 to 99; values below 50 cover 49 of them, so hiding first is
        // slightly less likely than shooting first.
        int Rand = Random.Range (1, 100);
     
        if (_Currentplayertype != Shootplayertype.Shootplayer) {
			if (Rand < 50) {
				Invoke("Hidenow",Random.Range(0,1));
			} else {
                Invoke("Shootnow",Random.Range(0,1));
            }
            _AIproperties.Ishurt = true;
        }
    }

   public void Shootnow() {
       
        if (!_playeranim.enabled)
            return;
        _playeranim.SetTrigger ("Standshoot");
		// Integer Random.Range excludes the top value, so shooting lasts 2, 3 or 4 seconds before
		// the crouch.
		Invoke ("Hidenow", Random.Range (2, 5));

        Shootparticle.SetActive(true);
    }

	void Hidenow() {

		if (!_playeranim.enabled)
			return;
        _playeranim.SetTrigger ("Standtocrouch");
		Invoke ("Standnow", Random.Range (2, 4));
        Shootparticle.SetActive(false);
    }

    void Standnow() {

		if (!_playeranim.enabled)
			return;
        _playeranim.SetTrigger ("Crouchtostand");
		Invoke ("Shootnow", Random.Range (1, 2));
        Shootparticle.SetActive(false);
    }
}
