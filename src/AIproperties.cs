/*
 * Runs one NPC as a small state machine over a NavMeshAgent and an Animator. Start registers the
 * character with UIcontrol, sets its health, shows its carried prop and keeps the ragdoll
 * kinematic. Each LateUpdate dispatches on _CurrentPlayerStatus, and every status function does
 * its one-time setup while StateChanged is false. Walking and running step Pathcount through
 * Allpoints as each point is reached. CheckHealth applies damage, schedules Runaway, which may
 * swap in the extraction path, and on death counts kills against UIcontrol.Leveltarget before
 * handing over to Deathcheck or the final bullet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AIproperties : MonoBehaviour {

	public enum AIplayertype { AIPlayer, Crowd }

	/// <summary>
	/// AIPlayer counts toward the level target and takes its health from level data; Crowd gets
	/// health 1 and fails the level when killed.
	/// </summary>
	public AIplayertype _Typeofplayer;		//check player type...

	public enum AIplayerstatus { Idle, Walk, Run, Shoot , Shootplayer }

	public float Walkspeed = 3f;				//walkspeed
	public float Runspeed = 6f;					//runspeed

	public bool Shoudlrunaway;					//check run away...
	public bool Isholdinggun;					//is player holding the gun..

	public bool Ishurt;							//is play hurt...
	public AIplayerstatus _CurrentPlayerStatus; //current player status
	/// <summary>
	/// LateUpdate compares this with _CurrentPlayerStatus to detect a status change.
	/// </summary>
	AIplayerstatus _Prevstate;					//check prev status

	public Animator _Playeranim;				//animator reference
	public NavMeshAgent _Thisagent;				//agent comoponent

	public float Idlespeed;						//player idle speed...
	public bool Isdead;							//check is dead...

	public bool IsPatrol;						//is player is in patrol..
	public bool IsCrouch;						//is player is crouch..

	public GameObject Patrolingpath;			//check the patrol path

	public GameObject Extractionpath;			//player extractionpath


	public int Healthvalue = 100;				//player healthvalue...

	/// <summary>
	/// False means the current status still needs its setup (trigger, destination, speed).
	/// LateUpdate clears it on a status change and the status function sets it back.
	/// </summary>
	public bool StateChanged;					//state changed to current state 

	/// <summary>
	/// These stay kinematic while the character is animated; Deathcheck makes them non-kinematic so
	/// the body falls as a ragdoll.
	/// </summary>
	public Rigidbody[] Allrigidbodyobjs;		//all rigidbodyobjs


	/// <summary>
	/// Ordered waypoints indexed by Pathcount. Start fills it from Patrolingpath's children, and
	/// Runaway replaces it with Extractionpath's children.
	/// </summary>
	public List<GameObject> Allpoints;		//all points

	public int Pathcount;										//player pathcount..


	public enum Extraobjecttype { None, Cap, Headset, Suitcase, Bomb, Gun, Bag }
	public Extraobjecttype _Extracarryobjects;

	/// <summary>
	/// Indexed by prop: Cap uses 0, Headset 1, Suitcase 2, Bomb 3, Gun 4 and Bag 5.
	/// </summary>
	public GameObject[] Allobjectset;
	public GameObject Shootparticle;


	/// <summary>
	/// Only set for AIPlayer characters, so other characters in Shootplayer status do not turn to
	/// face the player.
	/// </summary>
	GameObject Playerobj;
	/// <summary>
	/// True when no Extractionpath is assigned, or after an armed runner reaches its last point.
	/// CheckHealth requires it before the character fires back.
	/// </summary>
	public bool isExtractionpath;
	public bool isAutoShoot;

	/// <summary>
	/// Set on the first hit to a character whose Shootfunctionality is Crowd-type, so the 20-second
	/// fail timer is scheduled once.
	/// </summary>
	[HideInInspector]
	public bool isGangster;


	public GameObject Arrowobj;

	void Start()
	{
		// Passing true makes every ragdoll body kinematic, so the Animator drives the bones until
		// death.
		Ragdollstatus(true);


		if(Patrolingpath!=null)
		{
			foreach (Transform Childelement in Patrolingpath.transform)
			{
				
				Allpoints.Add(Childelement.gameObject);
			}

			// Heads straight for the waypoint at the inspector value of Pathcount. The patrol path
			// needs at least that many children.
			this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
		}

		if(Arrowobj)
		{
			Arrowobj.SetActive(false);
		}



		if(_Typeofplayer==AIplayertype.AIPlayer)
		{
			// Each AIPlayer raises the static target by one. CheckHealth ends the level when
			// Noofenemieskilled equals it.
			UIcontrol.Leveltarget++;

			if(playercontroller.Obj)
			{
				Playerobj = playercontroller.Obj.gameObject;
			}

			if(Arrowobj)
			{
				Arrowobj.SetActive(true);
			}

		}

		if(UIcontrol.Obj)
		{
			UIcontrol.Obj.AllAIagents.Add(this);

			if(_Typeofplayer==AIplayertype.AIPlayer)
			{
				// LevelHealthvalues is read at Levelselected-1, so level 1 uses element 0. This
				// overrides the health copied in by CreateAIplayer.
				Healthvalue = UIcontrol.Obj.LevelHealthvalues[UIcontrol.Levelselected-1];
			}
			else
			{
				Healthvalue = 1;
			}
		}


		// Hides every prop first, so only the one picked by the switch below stays visible; None
		// shows nothing.
		for (int i = 0; i <Allobjectset.Length; i++)
		{
			Allobjectset[i].SetActive(false);
		}


		switch (this._Extracarryobjects)
		{
		case Extraobjecttype.Cap:
			Allobjectset[0].SetActive(true);
			break;
		case Extraobjecttype.Headset:
			Allobjectset[1].SetActive(true);
			break;
		case Extraobjecttype.Suitcase:
			Allobjectset[2].SetActive(true);
			break;
		case Extraobjecttype.Bomb:
			Allobjectset[3].SetActive(true);
			break;
		case Extraobjecttype.Gun:
			Allobjectset[4].SetActive(true);
			Isholdinggun = true;
			break;
		case Extraobjecttype.Bag:
			Allobjectset[5].SetActive(true);
			break;
		}

		// Crouch takes precedence: an armed, crouching character gets only the Crouch bool.
		if(Isholdinggun && IsCrouch==false)
		{
			_Playeranim.SetBool("Gun" , true);
		}

		if(IsCrouch)
		{
			_Playeranim.SetBool("Crouch" , true);
		}





		// Only on levels 7, 9 and 13 does an armed auto-shoot character call ShootPlayer after 5
		// seconds.
		if(UIcontrol.Levelselected == 7 || UIcontrol.Levelselected == 9 || UIcontrol.Levelselected == 13)
		{
			if(Isholdinggun && isAutoShoot)
			{
				Invoke("ShootPlayer" , 5f);
			}
		}

		if(Extractionpath==null)
		{
			isExtractionpath = true;
		}
		else
		{
			isExtractionpath = false;
		}
	}



	void LateUpdate()
	{
		// The StateChanged reset happens before dispatch, so a status set during the frame, such
		// as by Invoke, gets its setup in this same LateUpdate.
		if(_Prevstate != _CurrentPlayerStatus)
		{
			StateChanged = false;
			_Prevstate = _CurrentPlayerStatus;
		}

		AICheckStatus();
	}

	void AICheckStatus()
	{
		// Dead characters skip all status handling.
		if(Isdead)
			return;

		switch (this._CurrentPlayerStatus)
		{
			case AIplayerstatus.Idle:		//Idle
				Idlefunction();
				break;
			case AIplayerstatus.Walk:		//Walk
				Walkfunction();
				break;
			case AIplayerstatus.Run:		//Run
				Runfunction();
				break;
			case AIplayerstatus.Shoot:		//Shoot
				Shootnow();
				break;
			case AIplayerstatus.Shootplayer:		//Shoot
				Shootplayer();
				break;

		}
	}


	void Idlefunction()
	{
		
		// Speed is forced to zero every frame while Idle, so movement resumes only when a Walk or
		// Run setup sets speed again.
		_Thisagent.speed = 0f;

		if(StateChanged==false)
		{
			_Playeranim.SetTrigger("Idle");

			if(Isholdinggun==false)
			{
				// Integer Random.Range excludes its upper bound, so this sets AnimVal to 1.
				_Playeranim.SetInteger("AnimVal" , Random.Range(1,2));
			}

			StateChanged = true;
		}
		

	}

	void Walkfunction()
	{
		if(Walkspeed <=0 || Isdead)
		{
			return;
		}

		if(StateChanged==false)
		{
			_Playeranim.SetTrigger("Walk");


			if(Isholdinggun==false)
			{
				_Playeranim.SetInteger("AnimVal" , Random.Range(1,2));
			}

			StateChanged = true;

			// The destination is set only when the agent is enabled and waypoints exist; a
			// disabled agent would reject SetDestination.
			if(Allpoints.Count>0 && _Thisagent.enabled==true)
			{
				this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
			}

			this._Thisagent.speed = Walkspeed;

		}

		// remainingDistance within 1 unit, once the path is found, counts as arrival; a disabled
		// agent never arrives.
		if(Targetreached())
		{

			// Example with 3 points: at Pathcount 0 or 1 it advances and heads on, and Walknow
			// re-asserts Walk after 0.1 s. At 2 the else branch runs.
			if(Pathcount < (Allpoints.Count-1))
			{
				Pathcount++;
				this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
				Invoke("Walknow" , 0.1f);
			}
			else
			{
				
				// Back at the first point as Idle. A patrolling character resumes after 3 s, and
				// the Walk setup restores Walkspeed.
				Pathcount = 0;
				_CurrentPlayerStatus = AIplayerstatus.Idle;

				if(IsPatrol)
				{
					this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
					Invoke("Walknow" , 3f);
				}


			}

			// A single-point path cancels the pending Walknow, so even a patroller stays Idle
			// there.
			if(Allpoints.Count==1)
			{
				CancelInvoke("Walknow");
				_CurrentPlayerStatus = AIplayerstatus.Idle;
			}
		}

	}


	void Runfunction()
	{
		if(Runspeed<=0f)
		{
			return;
		}

		if(StateChanged==false)
		{
			_Playeranim.SetTrigger("Run");
		
			if(Isholdinggun==false)
			{
				_Playeranim.SetInteger("AnimVal" , Random.Range(1,2));
			}


			StateChanged = true;

			// Unlike Walkfunction, this does not check whether the agent is enabled.
			if(Allpoints.Count>0)
			{
				this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
			}

			this._Thisagent.speed = Runspeed;
		}


		if(Targetreached())
		{

			// An armed runner at its final point stops running and opens fire. It enables
			// Shootfunctionality in Shootplayer mode, schedules its Shootnow after 2 s and
			// switches to Shootplayer. It returns before the path advance below.
			if(Isholdinggun && Pathcount >= (Allpoints.Count-1))
			{
				Isholdinggun = false;
				GetComponent<Shootfunctionality>().enabled = true;
				isExtractionpath = true;


				GetComponent<Shootfunctionality>()._Currentplayertype = Shootfunctionality.Shootplayertype.Shootplayer;

				if(GetComponent<Shootfunctionality>() && GetComponent<Shootfunctionality>()._Currentplayertype==Shootfunctionality.Shootplayertype.Shootplayer)
				{
					GetComponent<Shootfunctionality>().Invoke("Shootnow" , 2f);
					Debug.LogError(Pathcount + ":Isholdinggun..." + Allpoints.Count);
					_CurrentPlayerStatus = AIplayerstatus.Shootplayer;
					return;
				}
			}


			// Same waypoint stepping as Walkfunction, using Runnow and Runspeed.
			if(Pathcount < (Allpoints.Count-1))
			{
				Pathcount++;
				this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
				Invoke("Runnow" , 0.1f);
			}
			else
			{
				
				Pathcount = 0;
				_CurrentPlayerStatus = AIplayerstatus.Idle;

				if(IsPatrol)
				{
					Invoke("Runnow" , 3f);
					this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
				}
			}

			// A single-point path cancels the pending Runnow, so the character stays Idle.
			if(Allpoints.Count==1)
			{
				CancelInvoke("Runnow");
				_CurrentPlayerStatus = AIplayerstatus.Idle;
			}

		}

	}




	public void Shootnow()
	{
		// The one-time setup stops the agent and shows the muzzle particle. The character stays in
		// place in this status.
		if(StateChanged==false)
		{
			_Playeranim.SetTrigger("Standshoot");
			StateChanged = true;
			this._Thisagent.speed = 0f;
			this._Thisagent.Stop();

			Shootparticle.SetActive(true);
		}
	}


	public void Shootplayer()
	{
		if(StateChanged==false)
		{
			_Playeranim.SetTrigger("Standshoot");
			StateChanged = true;
			this._Thisagent.speed = 0f;
			this._Thisagent.Stop();

			Shootparticle.SetActive(true);
		}

		// Turning runs every frame, not only once, so the shooter keeps facing a moving player.
		if(Playerobj)
		{
			transform.LookAt(Playerobj.transform);
		}
	}

	bool Targetreached()
	{
		if(_Thisagent && _Thisagent.enabled)
		{
			if(!_Thisagent.pathPending && _Thisagent.remainingDistance <=1f)
			{
				return true;
			}
		}

		return false;
	}




	/// <summary>
	/// This does nothing unless Shoudlrunaway is set. Without an Extractionpath the character runs
	/// on along the existing Allpoints from the current Pathcount.
	/// </summary>
	public void Runaway()
	{
		if(Isdead==true)
		{
			return;
		}
		if(Shoudlrunaway)
		{
			_CurrentPlayerStatus = AIplayerstatus.Run;
			if(this.Extractionpath)
			{
				// The waypoints are replaced and Pathcount is reset to 0. The Run setup in the
				// next LateUpdate sets the destination again and applies Runspeed.
				Allpoints.Clear();
				Pathcount = 0;
				foreach (Transform child in this.Extractionpath.transform)
				{
					Allpoints.Add(child.gameObject);

				}
				if(_Thisagent.enabled)
				{
					this._Thisagent.SetDestination(Allpoints[Pathcount].transform.position);
				}
			}
		}
	}

	void Ragdollstatus(bool status)
	{
		// True gives animation-driven bones; false hands them to physics.
		for (int i = 0; i < Allrigidbodyobjs.Length; i++)
		{
			Allrigidbodyobjs[i].isKinematic = status;
		}
	}

	public void Walknow()
	{
		_CurrentPlayerStatus = AIplayerstatus.Walk;
	}

	public void Runnow()
	{
		_CurrentPlayerStatus = AIplayerstatus.Run;
	}



	/// <summary>
	/// Example: 100 health with 40 damage leaves 60; the first hit plays Injured and schedules
	/// Runaway in 0.6 s. Later hits only lower health, and the third leaves -20 and kills.
	/// </summary>
	public void CheckHealth(int Damage , bool isHeadShot = false)
	{

		if(Isdead==true)
		{
			return;
		}

		Healthvalue -= Damage;

		if(GetComponent<Shootfunctionality>() && GetComponent<Shootfunctionality>()._Currentplayertype==Shootfunctionality.Shootplayertype.Crowd)
		{

			if(isGangster == false)
			{
				Invoke("Showlevelfail" , 20f);
				isGangster = true;
				Debug.LogError("gangster....");
			}
		}

		if(Ishurt==false)
		{
			Ishurt = true;

			 _Playeranim.SetTrigger("Injured");

			Invoke("Runaway" , 0.6f);


			// The character fires back only if it survived the hit, isExtractionpath is set and
			// its Shootfunctionality is in Shootplayer mode.
			if(Healthvalue > 0 && GetComponent<Shootfunctionality>() && isExtractionpath && GetComponent<Shootfunctionality>()._Currentplayertype==Shootfunctionality.Shootplayertype.Shootplayer)
			{
				GetComponent<Shootfunctionality>().Invoke("Shootnow" , 2f);
				_CurrentPlayerStatus = AIplayerstatus.Shootplayer;
			}
		}


		if(Healthvalue <=0)
		{

			Isdead= true;

			if(_Typeofplayer==AIplayertype.AIPlayer)
			{
				if(isHeadShot)
				{
					UIcontrol.Obj.Headshotobj.SetActive(true);
					UIcontrol.Noofheadshots++;
				}
				UIcontrol.Noofenemieskilled++;

				// Killing an enemy cancels the fail timer scheduled for hitting a Crowd-type
				// shooter.
				CancelInvoke("Showlevelfail");

				Debug.Log("Exists....");
				// On the last required kill the agent and animator are frozen and the final bullet
				// sequence starts. It returns without Deathcheck; Finalbullet calls that when it
				// hits.
				if(UIcontrol.Noofenemieskilled == UIcontrol.Leveltarget)
				{
					this._Thisagent.enabled = false;
					playercontroller.Obj.Enablefinalbulletnow();
					this._Playeranim.enabled = false;

					Debug.Log("Exists....1111");
					return;
				}
			}
			else
			{
				// Killing a Crowd character sets the cause text and fails the level at once.
				if(UIcontrol.Obj)
				{
					UIcontrol.Obj.Levelcausetext.text = "YOU'VE KILLED AN INNOCENT!";
				}

				
				Showlevelfail();
			}
			

			Deathcheck();
		}

	}

	public void Deathcheck()
	{
		// Switches to ragdoll and stops animation and navigation. Isdead is not set here;
		// CheckHealth sets it before calling.
		Ragdollstatus(false);
		this._Playeranim.enabled = false;
		this._Thisagent.enabled = false;
		Debug.Log("Exists....2222");

		if(GetComponent<Shootfunctionality>())
		{
			GetComponent<Shootfunctionality>().Shootparticle.SetActive(false);
		}

		UIcontrol.Obj.Settarget();

		if(Arrowobj)
		{
			Arrowobj.SetActive(false);
		}

	}


	/// <summary>
	/// Differs from Shootplayer only by case. It starts the shooter's fire after 4 s and switches
	/// status.
	/// </summary>
	public void ShootPlayer()
	{
		if(Isdead==true)
		{
			return;
		}

		if(GetComponent<Shootfunctionality>() && GetComponent<Shootfunctionality>()._Currentplayertype==Shootfunctionality.Shootplayertype.Shootplayer)
		{
			GetComponent<Shootfunctionality>().Invoke("Shootnow" , 4f);
			_CurrentPlayerStatus = AIplayerstatus.Shootplayer;
		}
	}

	public void DamagePlayer()
	{
		if(playercontroller.Obj)
		{
			// Damage applies only in Shootplayer status: 0.8 on level 13, 1 otherwise.
			if(_CurrentPlayerStatus==AIplayerstatus.Shootplayer)
			{
				if(UIcontrol.Levelselected==13)
				{
					playercontroller.Obj.DamagePlayer(0.8f);
				}
				else
				{
					playercontroller.Obj.DamagePlayer(1f);
				}
			}
		}
	}
		
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("Enter collider....,");
	}

	public void Showlevelfail()
	{
		Debug.Log("Levelfail...");

		if(UIcontrol.Obj)
		{
			
			// Hides the controls, shows the cause text, disengages every agent and has UIcontrol
			// show the fail screen after 4 s.
			UIcontrol.Obj.Allcontrols.SetActive(false);
			UIcontrol.Obj.Causetextobj.SetActive(true);
			UIcontrol.Obj.DisEngageallAgents();
			
			UIcontrol.Obj.Invoke("ShowLevelFail" , 4f);
		}
	}

	public void Selfexplosion()
	{
		// Without a Poolmanager nothing happens and the character stays active.
		if(Poolmanager.Obj)
		{
			GameObject Newexplosion = Poolmanager.Obj.GetExplosion1obj();
			Newexplosion.transform.position = transform.position;
			gameObject.SetActive(false);
		}
	}

	public void Disableallcomponents()
	{
		// Dead characters keep their components off, so neither call re-enables a ragdoll's
		// animator or agent.
		if(Isdead)
		{
			return;
		}

		this._Playeranim.enabled = false;
		this._Thisagent.enabled = false;
	}

	public void Enableallcomponents()
	{
		if(Isdead)
		{
			return;
		}
		
		this._Playeranim.enabled = true;
		this._Thisagent.enabled = true;
	}



}
