/*
 * Routes hits on one body part to its AIproperties owner, scaling damage by Multiplier. When
 * CheckTrigger is set and the owner is not Crowd, tagged triggers fail the level, explode then
 * fail, or switch the owner to Shoot.
 */
using UnityEngine;

public class Hitbox : MonoBehaviour
{
    public AIproperties _Aiproperties;
    public bool CheckTrigger;
    public int Multiplier = 1;

    void Start()
    {

    }

    public void Applydamage(int Damagevalue, bool isHeadSHot = false)
    {

        // Example: Damagevalue 10 with Multiplier 2 passes 20 to CheckHealth.
        _Aiproperties.CheckHealth(Damagevalue * Multiplier, isHeadSHot);

    }

    private void OnTriggerEnter(Collider col)
    {

        if (!CheckTrigger || _Aiproperties._Typeofplayer == AIproperties.AIplayertype.Crowd) return;

        Debug.Log("Checked trigger Now....");

        if (col.transform.tag == "Failtrigger")
        {
            _Aiproperties.Showlevelfail();

        }

        if (col.transform.tag == "Bombtrigger")
        {
            _Aiproperties.Selfexplosion();
            _Aiproperties.Showlevelfail();
        }

        if (col.transform.tag == "Shoottrigger")
        {

            _Aiproperties._CurrentPlayerStatus = AIproperties.AIplayerstatus.Shoot;

        }

    }


}
