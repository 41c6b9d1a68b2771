/*
 * Moves a spawned vehicle straight along its facing, plays engine and horn sounds, and loops it
 * over the track. A Resettrigger collider sends the vehicle to Vehicleshandler, which places it on
 * a track point. Idle vehicles return from Start before sound, horn and registration. A stopped
 * vehicle that keeps touching an AI hitbox long enough removes that AI and fails the level.
 */
using UnityEngine;

public class Vehiclemove : MonoBehaviour
{
    public Vector3 Initpos, Initrot;
    public float Speedofvehicle = 5;

    public bool isMove = true;
    Vector3 pos;
    public Vector3 Dir;

    public AudioSource[] Allaudiosources;

    public AudioClip[] Vehiclesound;

    public AudioClip[] Hornsounds;

    public bool IsIdle = false;

    public float MoveTime = 200;

    int Count;
    void Start()
    {
        if (IsIdle)
        {
            return;
        }
        if (Allaudiosources[0])
        {
            Allaudiosources[0].clip = Vehiclesound[Random.Range(0, Vehiclesound.Length)];
            Allaudiosources[0].spatialBlend = 1;
            Allaudiosources[0].Play();
        }

        // Integer Random.Range returns 3 to 9, so the horn sounds every 3 to 9 whole seconds;
        // MakeHornsound schedules itself again each time.
        Invoke("MakeHornsound", Random.Range(3, 10));

        Initpos = transform.position;
        Initrot = transform.eulerAngles;
        Dir = transform.forward;
        if (Vehicleshandler.Obj)
        {
            Vehicleshandler.Obj._Allvehicles.Add(this);
        }
    }

    void MakeHornsound()
    {
        if (Allaudiosources[1])
        {
            Allaudiosources[1].spatialBlend = 1;
            Allaudiosources[1].clip = Hornsounds[Random.Range(0, Hornsounds.Length)];
            Allaudiosources[1].Play();
        }
        Invoke("MakeHornsound", Random.Range(3, 10));
    }
    void LateUpdate()
    {
        if (!isMove)
            return;

        pos = transform.position;
        // Distance is per frame, not per second: speed 5 moves 0.05 units on each LateUpdate.
        pos += Dir * Speedofvehicle * 0.01f;
        transform.position = pos;
    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log(col.transform.name);
        if (col.transform.tag == "Resettrigger")
        {
            // The trigger's name must hold a whole number from index 12 on, or int.Parse throws. A
            // name ending in 3 there selects Trackpoints[2]. Dir is read again because Swaptrack
            // changes the rotation.
            int indexno = int.Parse(col.transform.name.Substring(12));
            Vehicleshandler.Obj.Swaptrack(this, indexno - 1);
            Dir = transform.forward;
        }
    }

    void OnCollisionEnter(Collision col)
    {
    }

    void OnCollisionStay(Collision col)
    {
        Debug.LogError(col.transform.tag + ">>>>>");
        if (col.transform.tag == "Hitbox" && !isMove)
        {
			col.transform.root.gameObject.GetComponent<AIproperties>()._CurrentPlayerStatus=AIproperties.AIplayerstatus.Idle;
            // Count is never reset, so contacts add up across separate touches; with MoveTime 200,
            // the 201st contact call triggers the escape. Until then, the touching AI is held Idle
            // on each call.
            if (Count < MoveTime)
            {
                Count++;
            }
            else
            {
                isMove = true;
                Debug.LogError("Escape boss....");
                col.transform.root.gameObject.SetActive(false);
                if (UIcontrol.Obj)
                {
                    UIcontrol.Obj.Allcontrols.SetActive(false);
                    UIcontrol.Obj.Causetextobj.SetActive(true);
                    UIcontrol.Obj.DisEngageallAgents();
                    UIcontrol.Obj.Invoke("ShowLevelFail", 4);
                }

            }
        }
    }
}
