/*
 * Keeps reusable pools of bullets, muzzle and hit effects, grenades and explosions, with one
 * getter per prefab. Each getter instantiates a fresh copy until its list reaches a cap (20 for
 * the four bullet types and muzzle flashes, 10 for the rest). After that it reactivates and
 * returns the first inactive object in the list. Callers hand an object back by deactivating it,
 * since only inactive entries are reused, and reach the manager through the static Obj set in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Poolmanager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it is ready for other scripts by their Start; if several Poolmanagers
    /// exist, the last one to wake is the one stored.
    /// </summary>
    public static Poolmanager Obj; // static variable of Poolmanager
    [Header("Gun Bullets")]

    public GameObject BulletRifle;
    public GameObject Bulletshotgun;
    public GameObject Bulletsmg;
    public GameObject Bulletsniper;

    [Header("Gun Hit Effects")]

    public GameObject Muzzleflsheffect;
    public GameObject Hiteffect;

    [Header("Granades")]

    public GameObject Granade1;
    public GameObject Grande2;

    [Header("Explosions")]

    public GameObject Expolosion1;
    public GameObject Expolosion2;

    /// <summary>
    /// Each list holds every object made from its prefab; this class only adds entries and never
    /// removes them, so a list's count grows up to its getter's cap and then stays there.
    /// </summary>
    public List<GameObject> Bulletriflepool;
    public List<GameObject> Bulletshotgunpool;
    public List<GameObject> Bulletsmgpool;
    public List<GameObject> Bulletsniperpool;
    public List<GameObject> Muzzleeffectpool;
    public List<GameObject> Hiteffectpool;

    public List<GameObject> Granade1pool;
    public List<GameObject> Granade2pool;
    public List<GameObject> Explosion1pool;
    public List<GameObject> Explosion2pool;

    void Awake()
    {
        Obj = this;
    }

    /// <summary>
    /// Rifle bullet getter; every other getter below repeats this pattern with its own prefab, list
    /// and cap.
    /// </summary>
    public GameObject Getriflebulletobj() {
        // Below the cap a new copy is made and returned without touching its active state, so it
        // keeps whatever the prefab had. Example: with 19 entries this call instantiates the 20th,
        // and the next call switches to scanning.
        if (Bulletriflepool.Count < 20) {
            GameObject obj = (GameObject)Instantiate(BulletRifle);
            Bulletriflepool.Add(obj);
            return obj;
        } else {
            // Linear scan in list order, so the lowest-index inactive bullet is reused first, and
            // it is reactivated before being returned.
            for (int i = 0; i < Bulletriflepool.Count; i++) {
                if (!Bulletriflepool[i].activeSelf) {
                    Bulletriflepool[i].SetActive(true);
                    return Bulletriflepool[i];
                }
            }
        }
        // Reached only when the pool is at its cap and every entry is active; the caller then
        // receives null.
        return null;
    }

    public GameObject GetShotgunbulletobj()
    {
        // Same scheme as rifle bullets, with its own cap of 20 shotgun bullets.
        if (Bulletshotgunpool.Count < 20)
        {
            GameObject obj = (GameObject)Instantiate(Bulletshotgun);
            Bulletshotgunpool.Add(obj);
            return obj;
        }
        else
        {
            for (int i = 0; i < Bulletshotgunpool.Count; i++)
            {
                if (!Bulletshotgunpool[i].activeSelf)
                {
                    Bulletshotgunpool[i].SetActive(true);
                    return Bulletshotgunpool[i];
                }
            }
        }
        return null;
    }

    public GameObject GetSmgbulletobj()
    {
        if (Bulletsmgpool.Count < 20)
        {
            GameObject obj = (GameObject)Instantiate(Bulletsmg);
            Bulletsmgpool.Add(obj);
            return obj;
        }
        else
        {
            for (int i = 0; i < Bulletsmgpool.Count; i++)
            {
                if (!Bulletsmgpool[i].activeSelf)
                {
                    Bulletsmgpool[i].SetActive(true);
                    return Bulletsmgpool[i];
                }
            }
        }
        return null;
    }

    public GameObject GetSniperbulletobj()
    {
        // Sniper bullets also cap at 20; a full pool of active sniper bullets yields null.
        if (Bulletsniperpool.Count < 20)
        {
            GameObject obj = (GameObject)Instantiate(Bulletsniper);
            Bulletsniperpool.Add(obj);
            return obj;
        }
        else
        {
            for (int i = 0; i < Bulletsniperpool.Count; i++)
            {
                if (!Bulletsniperpool[i].activeSelf)
                {
                    Bulletsniperpool[i].SetActive(true);
                    return Bulletsniperpool[i];
                }
            }
        }
        return null;
    }

    public GameObject GetMuzzleeffectobj() {
        // Muzzle flashes share the 20-object cap of the bullet pools.
        if (Muzzleeffectpool.Count < 20) {
            GameObject obj = (GameObject)Instantiate (Muzzleflsheffect);
            Muzzleeffectpool.Add (obj);
            return obj;
        } else {
            for (int i = 0; i < Muzzleeffectpool.Count; i++) {
                if (!Muzzleeffectpool [i].activeSelf) {
                    Muzzleeffectpool [i].SetActive ( true);
                    return Muzzleeffectpool [i];
                }
            }
        }
        return null;
    }

    public GameObject GetHiteffectobj() 
    {
        // Hit effects are capped at 10, half the bullet cap, so with 10 hit effects active further
        // requests return null.
        if (Hiteffectpool.Count < 10) 
        {
            GameObject obj = (GameObject)Instantiate(Hiteffect);
            Hiteffectpool.Add(obj);
            return obj;
        } 
        else 
        {
            for (int i = 0; i < Hiteffectpool.Count; i++) {
                if (!Hiteffectpool[i].activeSelf) 
                {
                    Hiteffectpool[i].SetActive(true);
                    return Hiteffectpool[i];
                }
            }
        }

        return null;
    }

    public GameObject GetGrande1obj() {
        // Grenade pools cap at 10 each; Granade1pool and Granade2pool are filled from separate
        // prefabs and never share objects.
        if (Granade1pool.Count < 10) {
            GameObject obj = (GameObject)Instantiate (Granade1);
            Granade1pool.Add (obj);
            return obj;
        } else {
            for (int i = 0; i < Granade1pool.Count; i++) {
                if (!Granade1pool [i].activeSelf) {
                    Granade1pool [i].SetActive ( true);
                    return Granade1pool [i];
                }
            }
        }
        return null;
    }

    public GameObject GetGrande2obj() {
        if (Granade2pool.Count < 10) {
            // Copies come from the Grande2 prefab field, the second grenade slot.
            GameObject obj = (GameObject)Instantiate (Grande2);
            Granade2pool.Add (obj);
            return obj;
        } else {
            for (int i = 0; i < Granade2pool.Count; i++) {
                if (!Granade2pool [i].activeSelf) {
                    Granade2pool [i].SetActive ( true);
                    return Granade2pool [i];
                }
            }
        }
        return null;
    }

    public GameObject GetExplosion1obj() {
        // Explosion pools also cap at 10; Explosion1pool is built from Expolosion1 and
        // Explosion2pool from Expolosion2.
        if (Explosion1pool.Count < 10) {
            GameObject obj = (GameObject)Instantiate (Expolosion1);
            Explosion1pool.Add (obj);
            return obj;
        } else {
            for (int i = 0; i < Explosion1pool.Count; i++) {
                if (!Explosion1pool [i].activeSelf) {
                    Explosion1pool [i].SetActive ( true);
                    return Explosion1pool [i];
                }
            }
        }
        return null;
    }

    public GameObject GetExplosion2obj() {
        if (Explosion2pool.Count < 10) {
            GameObject obj = (GameObject)Instantiate (Expolosion2);
            Explosion2pool.Add (obj);
            return obj;
        } else {
            for (int i = 0; i < Explosion2pool.Count; i++) {
                if (!Explosion2pool [i].activeSelf) {
                    Explosion2pool [i].SetActive ( true);
                    return Explosion2pool [i];
                }
            }
        }
        return null;
    }
}
