/*
 * Puts an AI character into a hostage scene: after a two-second delay it plays either the
 * gangster's aiming animation, then shows a shot effect once Timervalue seconds pass, or the
 * hostage's animation with every object in its Allobjectset hidden.
 */
using UnityEngine;

public class Hostagefunctionality : MonoBehaviour {

    public Hostagetplayertype _Currentplayertype; // indicate weather the player is a gangster who is aiming at hostage or a hostage

    public Animator _playeranim;
    public AIproperties _AIproperties;
    public int Timervalue = 45;
    public GameObject Shootparticle;

    // Use this for initialization
    void Start () {
        _AIproperties.Shoudlrunaway = false;
        // Running away is switched off before CheckFunc fires, so the character stays put during
        // the two-second wait.
        _AIproperties.Ishurt = true;

        Invoke ("CheckFunc", 2);
    }
	
    void CheckFunc() {

        if (_Currentplayertype == Hostagetplayertype.Gangster) {

            _playeranim.SetTrigger ("Criminalaimtohostage");
            Invoke ("KillHostagenow", Timervalue);
        } else {
            _playeranim.SetTrigger("Hostageanim");
            for (int i = 0; i < _AIproperties.Allobjectset.Length; i++)
            {
                _AIproperties.Allobjectset[i].SetActive(false);
            }
        }
    }

    void KillHostagenow() {
        if (Shootparticle) {
            Shootparticle.SetActive (true);
        }
    }

    public enum Hostagetplayertype
    {
        Gangster,
        Hostage
    }
}
