/*
 * A scene spawner: on Awake it loads a character prefab from Resources by index, instantiates it
 * at the spawner's pose and copies the inspector settings onto its AIproperties. This runs before
 * the new character's Start, so Start can still override health from level data. Crowd spawners
 * pick index 20 or 21 at random. Movement starts through delayed Walknow or Runnow calls, and the
 * shooter mode is pushed into any Shootfunctionality on the character.
 */
using UnityEngine;

public class CreateAIplayer : MonoBehaviour {



	public enum Typeofplayer{AIplayer , Normalplayer , Crowd}
	public Typeofplayer _Playertype;


	public enum Extraobjecttype { None, Cap, Headset, Suitcase, Bomb, Gun, Bag }
	public Extraobjecttype _Extracarryobjects;


	public enum Playertypevalue {Idle , Move , Run , Shootplayer}
	public Playertypevalue _Currentplayertype;


	public enum Shootingplayer {None, Shootplayer,  Cop,Gangsters}
	public Shootingplayer _Shootingplayer;


	public int Playerindexnumber;

	public bool Shouldrunaway;
	public bool Isholdingun;

	public bool Ispatrolnow;

	public GameObject Patrolpath;
	public GameObject Extractionpath;

	public int Healthvalue = 100;

	public Color Gizmoscolor = Color.red;

	public bool isAutoShoot;

	void Awake()
	{
		if(_Playertype==Typeofplayer.Crowd)
		{
			// Integer Random.Range excludes 22, so the index is 20 or 21.
			Playerindexnumber = Random.Range(20 , 22);
		}
		// The resource name is "AIplayer" plus the index; for example, index 3 loads "AIplayer3".
		GameObject Newplayer =  Instantiate(Resources.Load("AIplayer" + Playerindexnumber) , transform.position , transform.rotation) as GameObject;
		AIproperties _AIproperties;
		if(Newplayer.GetComponent<AIproperties>())
		{
			_AIproperties = Newplayer.GetComponent<AIproperties>();

			_AIproperties.Healthvalue = Healthvalue;
			_AIproperties.Shoudlrunaway = Shouldrunaway;
			_AIproperties.Isholdinggun = Isholdingun;

			_AIproperties.IsPatrol = Ispatrolnow;

			_AIproperties.Patrolingpath = Patrolpath;
			_AIproperties.Extractionpath = Extractionpath;

			_AIproperties.isAutoShoot = isAutoShoot;

			// Only AIplayer and Normalplayer map here; a Crowd spawner keeps the prefab's own
			// player type.
			if(_Playertype==Typeofplayer.AIplayer)
			{
				_AIproperties._Typeofplayer = AIproperties.AIplayertype.AIPlayer;
			}
			if(_Playertype==Typeofplayer.Normalplayer)
			{
				_AIproperties._Typeofplayer = AIproperties.AIplayertype.Crowd;
			}

			// Enums are mapped by name, and None leaves the prefab's prop unchanged.
			switch (_Extracarryobjects)
			{
			case Extraobjecttype.Cap:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Cap;
				break;
			case Extraobjecttype.Headset:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Headset;
				break;
			case Extraobjecttype.Suitcase:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Suitcase;
				break;
			case Extraobjecttype.Bomb:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Bomb;
				break;
			case Extraobjecttype.Gun:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Gun;
				break;
			case Extraobjecttype.Bag:
				_AIproperties._Extracarryobjects = AIproperties.Extraobjecttype.Bag;
				break;
			}

			if(_Currentplayertype==Playertypevalue.Idle)
			{
				_AIproperties._CurrentPlayerStatus = AIproperties.AIplayerstatus.Idle;
			}

			// Move and Run are delayed by 1 s on the new character, so the status changes after
			// its Start. Shootplayer sets nothing.
			if(_Currentplayertype==Playertypevalue.Move)
			{
				_AIproperties.Invoke("Walknow",1f);
			}

			if(_Currentplayertype==Playertypevalue.Run)
			{
				_AIproperties.Invoke("Runnow",1f);
			}

			if(_Currentplayertype==Playertypevalue.Shootplayer)
			{
				
			}

			if(_AIproperties.GetComponent<Shootfunctionality>())
			{
				_AIproperties._Thisagent.radius = 0.1f;

				// Cop and Gangsters leave the Shootfunctionality mode unchanged. None sets
				// Shootplayer but disables the component; Runfunction can enable it later.
				if(_Shootingplayer==Shootingplayer.Shootplayer)
				{
					_AIproperties.GetComponent<Shootfunctionality>()._Currentplayertype = Shootfunctionality.Shootplayertype.Shootplayer;
				}
				
				if(_Shootingplayer==Shootingplayer.None)
				{
					_AIproperties.GetComponent<Shootfunctionality>()._Currentplayertype = Shootfunctionality.Shootplayertype.Shootplayer;

					_AIproperties.GetComponent<Shootfunctionality>().enabled = false;
				}
			}



		}
	}

    /// <summary>
    /// Draws a 3-unit sphere in the editor to mark the spawn point.
    /// </summary>
    private void OnDrawGizmos()
    {
		Gizmos.color = Gizmoscolor;

		Gizmos.DrawSphere(transform.position , 3f);
    }

}
