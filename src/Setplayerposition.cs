/*
 * At Start, moves the player, if one exists, to this marker's position and rotation; in the editor
 * the marker shows as a radius-3 sphere.
 */
using UnityEngine;

public class Setplayerposition : MonoBehaviour {

    public Color Gizmoscolor = Color.red;

    void Start() {

        if (playercontroller.Obj) {
            playercontroller.Obj.transform.position = transform.position;
            playercontroller.Obj.transform.rotation = transform.rotation;
        }

    }

    void OnDrawGizmos()
    {
        Gizmos.color = Gizmoscolor;
        Gizmos.DrawSphere(this.transform.position, 3);
    }
}
