using UnityEngine;

/// <summary>
/// Turns this object to face the player each frame, for example a name label above a character.
/// </summary>
public class Lookplayer : MonoBehaviour {

    GameObject Playerobj;//Store player 
    Vector3 Playerdir;

    Vector3 Newrot;
    Vector3 Nametextrot;
    Vector3 currentpos;

    void Start() {
        if (playercontroller.Obj) {
            Playerobj = playercontroller.Obj.gameObject;
        }
    }

    /// <summary>
    /// Runs in LateUpdate so the label faces the player's position after it has moved this frame.
    /// </summary>
    void LateUpdate() {

        if (Playerobj == null) {
            return;
        }
        Playerdir = Playerobj.transform.position - transform.position;
        Newrot = Quaternion.LookRotation (Playerdir).eulerAngles;//caculate angle

        Nametextrot = transform.eulerAngles; //Store current rotation of Name text

        Nametextrot.y = Newrot.y;

        Nametextrot.x  = Newrot.x;

        transform.eulerAngles = Nametextrot; //assign angle to name text

    }
}
