/*
 * Marks this object's position in the editor with a radius-3 sphere in colr.
 */
using UnityEngine;

public class Pointsgizmos : MonoBehaviour {

    public Color colr = Color.blue; //Gizmos color
    void OnDrawGizmos()
    {
        Gizmos.color = colr;
        Gizmos.DrawSphere(this.transform.position, 3);
    }
}
