// The game scenes Theme_1 to Theme_3 and the prefabs they spawn, built in code as the Unity editor
// would hold them. Each level has one layout: the player's mark, and 25 to 40 m ahead a patrolling
// walker, an armed shooter, an attacker, a bomber, a runner with his escape car, a gangster holding a
// hostage, and crowd walkers.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class Host
{
	/// <summary>
	/// Both layers are left out of the shooter's ray mask: zones sit on Zonelayer and the final
	/// bullet on Finalbulletlayer.
	/// </summary>
	const int Zonelayer = 2, Finalbulletlayer = 18;

	static void Theme(int theme)
	{
		Begin();
		Levelshandler levels = Make("Levels").AddComponent<Levelshandler>();
		// Alllevels keeps all 15 slots in level order, but only levels with (level-1) % 3 + 1
		// equal to the theme are built. For example, theme 2 builds levels 2, 5, 8, 11 and 14, and
		// the other slots stay null.
		for (int level = 1; level <= Data.Levels; level++)
		{
			levels.Alllevels.Add((level - 1) % 3 + 1 == theme ? Level(level, levels) : null);
		}

		GameObject sounds = Make("Sounds");
		// The HUD is an active view, and its own object is Allcontrols, so scripts can hide every
		// HUD control at once.
		GameObject hud = View("Allcontrols");
		UIcontrol ui = hud.AddComponent<UIcontrol>();
		ui.Allcontrols = hud;
		ui.Crosshair = Picture("Crosshair", hud);
		ui.Sniperscope = Picture("Scope", hud);
		ui.Healthvalue = Picture("Health", hud);
		// The blood overlay starts with its Image off.
		ui.Hiteffect = Picture("Blood", hud, false);
		ui.Targettext = Label("Target", hud);
		ui.Timertext = Label("Timer", hud);
		ui.LevelObjectivetext = Label("Objective", hud);
		// The headshot notice starts inactive; its Disableit delay is 1.5.
		ui.Headshotobj = View("Headshot", hud, false);
		ui.Headshotobj.AddComponent<Disableit>().Timedelay = 1.5f;
		ui.Chopperalertmessageobj = View("ChopperAlert", hud, false);
		Image pause = Button("Pause", hud, ui.Showpauseset);
		// LookArea runs CheckTouchStart on press and CheckTouchEnd on release. The host's drag
		// command presses this control by name.
		Image look = Trigger("LookArea", hud, ui.CheckTouchStart, ui.CheckTouchEnd);
		look.gameObject.AddComponent<Virtualjoystick>();
		// Shoot runs Shootnow when pressed and Stopshootnow when released, so holding the control
		// keeps the two calls apart.
		Image shoot = Trigger("Shoot", hud, ui.Shootnow, ui.Stopshootnow);
		Image zoom = Button("Zoom", hud, ui.CheckZoomstatus);
		ui._Zoomslider = Sliding("ZoomSlider", hud, 0, ui.CheckZoomSlidervalue);
		Image crouch = Button("Crouch", hud, ui.CheckCrouchStatus);
		Image jump = Button("Jump", hud, ui.CheckJumpfunc);
		// These are the Data arrays themselves, not copies. Rewardvalues has 16 entries, so level
		// numbers 1 to 15 index it directly.
		ui.LevelHealthvalues = Data.Healthvalues;
		ui.LevelRewardvalues = Data.Rewardvalues;
		ui.Timervalues = Data.Timervalues;
		ui.Levelobjectives = Data.Objectives;
		ui.AllLevelCausetexts = Data.Causes;
		ui.RandomLoadingtexts = Data.Loadingtips;
		ui.Bloodlevel1 = new Sprite("Bloodlevel1");
		ui.Bloodlevel2 = new Sprite("Bloodlevel2");
		ui.Bloodlevel3 = new Sprite("Bloodlevel3");
		// One scope sprite is made per gun, Scope1 to Scope20.
		ui.Allsniperscopes = Many(Data.Guns, i => new Sprite("Scope" + (i + 1)));
		ui.Levelcompletespr = new Sprite("LevelComplete");
		ui.Levelfailspr = new Sprite("LevelFailed");
		ui.Ambiencesource = Sound("Ambience", sounds, true);
		ui.Othersoundsource = Sound("Effects", sounds, false);
		// The position of each name in this list sets its clip's index, from ZoomOut at 0 to Stand
		// at 6.
		ui.Othersoundclips = Many(7, i => new AudioClip(new[] { "ZoomOut", "ZoomIn", "LevelComplete", "LevelFail", "ResumeOffer", "Crouch", "Stand" }[i]));

		// The target, pause and resume pages are covers, so while one shows, the HUD's controls
		// count as covered.
		ui.TargetPage = Cover(View("TargetPage", null, false));
		ui.TargetText = Label("TargetText", ui.TargetPage);
		Button("TargetClose", ui.TargetPage, ui.HideTargetPage);
		ui.Pauseset = Cover(View("PausePage", null, false));
		Button("Resume", ui.Pauseset, ui.Hidepauseset);
		// Home hides the pause page first and then goes home.
		Button("Home", ui.Pauseset, ui.Hidepauseset, ui.Gotohomenow);
		Checkslidervalue sensitivity = null;
		// After each slide, the Checkslidervalue check runs first and then UIcontrol's own check.
		// The start value is 5, as on the menu's settings slider.
		ui._slidervalue = Sliding("PauseSensitivity", ui.Pauseset, 5, () => sensitivity.CheckSlidervaluefunc(), ui.CheckSlidervalue);
		sensitivity = ui._slidervalue.gameObject.AddComponent<Checkslidervalue>();
		sensitivity._Slidervalue = ui._slidervalue;
		ui.Resumepageset = Cover(View("ResumePage", null, false));
		ui.Resumefillimg = Picture("ResumeTimer", ui.Resumepageset);
		Button("WatchVideoResume", ui.Resumepageset, ui.Watchvideobuttonclicked);
		// The level-end page is a view but not a cover, so the HUD's controls stay touchable while
		// it shows.
		ui.Levelcompleteset = View("LevelEndPage", null, false);
		ui.Levelstatustitle = Picture("LevelStatus", ui.Levelcompleteset);
		ui.LevelCompleteText = Label("Result", ui.Levelcompleteset);
		ui.Totalkills = Label("Kills", ui.Levelcompleteset);
		ui.Totalheadshots = Label("Headshots", ui.Levelcompleteset);
		ui.Totalreward = Label("Reward", ui.Levelcompleteset);
		ui.Totalcoinstext = Label("Cash", ui.Levelcompleteset);
		// The NextText label sits on the Next button, whose click goes home.
		ui.Nextbuttontext = Label("NextText", Button("Next", ui.Levelcompleteset, ui.Gotohomenow).gameObject);
		Button("WatchVideoReward", ui.Levelcompleteset, ui.WatchvideGetReward);
		Button("MoreGames", ui.Levelcompleteset, ui.Showmoregamesfunc);
		ui.Unlockallgunsbtn = Button("UnlockGuns", ui.Levelcompleteset, () => AdManager.instance.BuyItem(1, true, null)).gameObject;
		ui.Unlockalllevelsbtn = Button("UnlockMissions", ui.Levelcompleteset, () => AdManager.instance.BuyItem(2, true, null)).gameObject;
		ui.Loadingset = View("Loading", null, false);
		ui.Loadingtext = Label("Tip", ui.Loadingset);
		// Map is made with Make rather than View, so Show never lists it.
		ui.Mapset = Make("Map", null, false);
		ui.Causetextobj = View("CausePage", null, false);
		ui.Levelcausetext = Label("Cause", ui.Causetextobj);

		ui.Tutorialobj = View("Tutorial");
		Tutorial tutorial = ui.Tutorialobj.AddComponent<Tutorial>();
		tutorial.Pausebtn = pause;
		tutorial.Joystickbtn = look;
		tutorial.Shootbtn = shoot;
		tutorial.Zoombtn = zoom;
		tutorial.Crouchbtn = crouch;
		tutorial.Jumpbtn = jump;
		// Tip1 to Tip9 are labels under the tutorial view, each preset with its Data text.
		tutorial.Alltutorialtexts = Many(Data.Tutorialtips.Length, i => Label("Tip" + (i + 1), ui.Tutorialobj, Data.Tutorialtips[i]).gameObject);
		// TipNext sits inside the first tip and TipGo inside the second, so each can be touched
		// only while its tip's object is active.
		Button("TipNext", tutorial.Alltutorialtexts[0], () => tutorial.Enabletexts(1));
		Button("TipGo", tutorial.Alltutorialtexts[1], tutorial.Enableshootnow);

		Poolmanager pools = Make("Pools").AddComponent<Poolmanager>();
		// These paths were registered by Prefabs, which the constructor runs before any scene is
		// registered.
		pools.BulletRifle = (GameObject)Resources.Load("Bullets/Rifle");
		pools.Bulletshotgun = (GameObject)Resources.Load("Bullets/Shotgun");
		pools.Bulletsmg = (GameObject)Resources.Load("Bullets/Smg");
		pools.Bulletsniper = (GameObject)Resources.Load("Bullets/Sniper");
		pools.Muzzleflsheffect = (GameObject)Resources.Load("Effects/Muzzleflash");
		pools.Hiteffect = (GameObject)Resources.Load("Effects/Hit");
		pools.Granade1 = (GameObject)Resources.Load("Effects/Grenade1");
		pools.Grande2 = (GameObject)Resources.Load("Effects/Grenade2");
		pools.Expolosion1 = (GameObject)Resources.Load("Effects/Explosion1");
		pools.Expolosion2 = (GameObject)Resources.Load("Effects/Explosion2");

		playercontroller player = Make("Player").AddComponent<playercontroller>();
		GameObject camera = Make("PlayerCamera", player.gameObject);
		player.Playercamanim = camera.AddComponent<Animator>();
		// The player's twenty gun objects Gun1 to Gun20 are all active here. Show prints the first
		// active one as the current gun.
		player.Allguns = Many(Data.Guns, i => Make("Gun" + (i + 1), player.gameObject));
		genericShooter gun = player.gameObject.AddComponent<genericShooter>();
		gun.Allgunspecs = Data.Gunspecs();
		gun.Playercamera = camera.AddComponent<Camera>();
		// The mask clears bits 2 and 18, so ~(1 << 2 | 1 << 18) lets the ray hit every other
		// layer.
		gun.Shootlayers = ~(1 << Zonelayer | 1 << Finalbulletlayer);

		// The final bullet starts inactive on its own layer, with a kinematic body and a trigger
		// of radius 0.1.
		GameObject bullet = Make("FinalBullet", null, false);
		bullet.layer = Finalbulletlayer;
		player.Finalbulletobj = bullet;
		Finalbullet final = bullet.AddComponent<Finalbullet>();
		final.Bulletobj = bullet.AddComponent<Rigidbody>();
		final.Bulletobj.isKinematic = true;
		Collider trigger = bullet.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.radius = 0.1f;
		final.Maincamera = gun.Playercamera;
		final.Weaponcamera = Make("WeaponCamera", player.gameObject).AddComponent<Camera>();
		final.Followcamera = Make("FollowCamera", bullet).AddComponent<Camera>();
		final.Followobj = final.Followcamera.transform;
		final.Bullettransform = Make("Bullet", bullet).transform;
		final.Allanimators = new[] { Make("Arms", player.gameObject).AddComponent<Animator>() };
		final.Clips = new[] { new AudioClip("BulletFlight"), new AudioClip("BulletHit") };
		final.Source = bullet.AddComponent<AudioSource>();
		// A second set of gun objects hangs under the bullet, apart from the player's own.
		final.Allweapons = Many(Data.Guns, i => Make("Gun" + (i + 1), bullet));

		Vehicleshandler traffic = Make("Traffic").AddComponent<Vehicleshandler>();
		// Spawn and track points pair up by index and share an x: 50 for the first pair and 56 for
		// the second.
		traffic.points = new[] { Make("CarSpawn1", traffic.gameObject, 50, 1, 100), Make("CarSpawn2", traffic.gameObject, 56, 1, 20, 180) };
		traffic.Trackpoints = new[] { Make("Track1", traffic.gameObject, 50, 1, -15), Make("Track2", traffic.gameObject, 56, 1, 125, 180) };
		// Each lane gets a Resettrigger zone on the zone layer.
		Zone("Resettrigger", "Resettrigger1", traffic.gameObject, 56, -20);
		Zone("Resettrigger", "Resettrigger2", traffic.gameObject, 50, 120);

		// Only this theme's city is made, inactive, and handed to Enabletheme.
		Make("Themeswitch").AddComponent<Enabletheme>().Themeobj = View("City" + theme, null, false);
	}

	static GameObject Level(int number, Levelshandler levels)
	{
		GameObject level = View("Level" + number, levels.gameObject, false);
		// Every level's start mark is at the origin, 1.5 up.
		Make("Start", level, 0, 1.5f, 0).AddComponent<Setplayerposition>();
		// Level 1's characters wait for the tutorial's end.
		GameObject players = Make("Players", level, number != 1);
		if (number == 1)
		{
			levels.Level1players = players;
		}
		// The walker patrols between (-9, 27) and (-4, 27). Its escape path ends at (-22, 33),
		// where the level's Failtrigger zone sits.
		Spawner(players, "Walker", 1, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.Cap, CreateAIplayer.Playertypevalue.Move, CreateAIplayer.Shootingplayer.None, -9, 27, new[] { -9f, 27, -4, 27 }, new[] { -14f, 30, -22, 33 });
		Zone("Failtrigger", "Failtrigger", level, -22, 33);
		// isAutoShoot is set on this spawner only.
		Spawner(players, "Shooter", 2, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.Gun, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.Shootplayer, 16, 26, null, null).isAutoShoot = true;
		Spawner(players, "Attacker", 5, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.Gun, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.Cop, -22, 24, null, null);
		// The bomber's escape path ends at (6, 3), where the Bombtrigger zone sits.
		Spawner(players, "Bomber", 1, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.Bomb, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.None, 13, 36, null, new[] { 8f, 20, 6, 3 });
		Zone("Bombtrigger", "Bombtrigger", level, 6, 3);
		Spawner(players, "Runner", 1, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.Suitcase, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.None, -14, 36, null, new[] { -24f, 46, -28, 46 });
		// The escape car stands at (-28.5, 46.5), next to the runner's last escape point (-28,
		// 46), and is kept still with isMove false.
		GameObject car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/AI_Moving_Vehicle1"), new Vector3(-28.5f, 1, 46.5f), new Quaternion(new Vector3(0, 270, 0)));
		car.transform.parent = level.transform;
		car.GetComponent<Vehiclemove>().isMove = false;
		Spawner(players, "Gangster", 3, CreateAIplayer.Typeofplayer.AIplayer, CreateAIplayer.Extraobjecttype.None, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.None, 0, 39, null, null);
		// The hostage uses prefab 4 and type Normalplayer, half a metre (0.5 m) to the side of the
		// gangster at (0, 39).
		Spawner(players, "Hostage", 4, CreateAIplayer.Typeofplayer.Normalplayer, CreateAIplayer.Extraobjecttype.None, CreateAIplayer.Playertypevalue.Idle, CreateAIplayer.Shootingplayer.None, 1.5f, 39, null, null);
		Spawner(players, "Crowd1", 0, CreateAIplayer.Typeofplayer.Crowd, CreateAIplayer.Extraobjecttype.None, CreateAIplayer.Playertypevalue.Move, CreateAIplayer.Shootingplayer.None, -4, 47, new[] { -4f, 47, 4, 47 }, new[] { -30f, 60 });
		Spawner(players, "Crowd2", 0, CreateAIplayer.Typeofplayer.Crowd, CreateAIplayer.Extraobjecttype.Bag, CreateAIplayer.Playertypevalue.Move, CreateAIplayer.Shootingplayer.None, 10, 55, new[] { 10f, 55, -10, 55 }, new[] { 30f, 65 });
		return level;
	}

	// A CreateAIplayer spawner; a path is given as x, z pairs, each point on the ground.
	static CreateAIplayer Spawner(GameObject players, string name, int prefab, CreateAIplayer.Typeofplayer type, CreateAIplayer.Extraobjecttype carries, CreateAIplayer.Playertypevalue state, CreateAIplayer.Shootingplayer shooting, float x, float z, float[] patrol, float[] escape)
	{
		// Each spawner stands on the ground at heading 180. The run-away and patrol flags follow
		// from whether a path was given, and the gun flag from carrying a Gun.
		CreateAIplayer spawner = Make(name, players, x, 0, z, 180).AddComponent<CreateAIplayer>();
		spawner.Playerindexnumber = prefab;
		spawner._Playertype = type;
		spawner._Extracarryobjects = carries;
		spawner._Currentplayertype = state;
		spawner._Shootingplayer = shooting;
		spawner.Shouldrunaway = escape != null;
		spawner.Isholdingun = carries == CreateAIplayer.Extraobjecttype.Gun;
		spawner.Ispatrolnow = patrol != null;
		spawner.Patrolpath = Path(name + "Patrol", players, patrol);
		spawner.Extractionpath = Path(name + "Escape", players, escape);
		return spawner;
	}

	static GameObject Path(string name, GameObject parent, float[] points)
	{
		// A null path gives no object, which leaves the spawner's path field null.
		if (points == null) return null;
		GameObject path = Make(name, parent);
		// Points come in x, z pairs at y 0, so the array needs an even length. For example, (-14,
		// 30, -22, 33) makes Point1 at (-14, 30) and Point2 at (-22, 33).
		for (int i = 0; i < points.Length; i += 2)
		{
			Make("Point" + (i / 2 + 1), path, points[i], 0, points[i + 1]).AddComponent<Pointsgizmos>();
		}
		return path;
	}

	// A trigger zone on the layer the player's ray skips.
	static void Zone(string tag, string name, GameObject parent, float x, float z)
	{
		// Every zone is a trigger of radius 2, placed 1 m up.
		GameObject zone = Make(name, parent, x, 1, z);
		zone.tag = tag;
		zone.layer = Zonelayer;
		Collider area = zone.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 2;
	}

	// Prefabs, in no scene: the pooled effects and bullets, the characters and the traffic.
	static void Prefabs()
	{
		foreach (string name in new[] { "Bullets/Rifle", "Bullets/Shotgun", "Bullets/Smg", "Bullets/Sniper", "Effects/Grenade1", "Effects/Grenade2" })
		{
			// Each object is named after the part of its path after the slash, so "Bullets/Rifle"
			// becomes Rifle.
			Resources.Register(name, new GameObject(name.Substring(name.IndexOf('/') + 1)));
		}
		GameObject muzzle = new GameObject("Muzzleflash");
		// The muzzle flash's Disableit delay is 0.1. The hit effect below keeps the default delay
		// and also gets CheckAIplayeralert.
		muzzle.AddComponent<Disableit>().Timedelay = 0.1f;
		Resources.Register("Effects/Muzzleflash", muzzle);
		GameObject hit = new GameObject("Hit");
		hit.AddComponent<Disableit>();
		hit.AddComponent<CheckAIplayeralert>();
		Resources.Register("Effects/Hit", hit);
		for (int i = 1; i <= 2; i++)
		{
			GameObject explosion = new GameObject("Explosion" + i);
			explosion.AddComponent<Checkexplosion>();
			// Both explosions get Checkexplosion and a Disableit delay of 2.
			explosion.AddComponent<Disableit>().Timedelay = 2;
			Resources.Register("Effects/Explosion" + i, explosion);
		}

		// Characters are registered as AIplayer1 to AIplayer5, AIplayer20 and AIplayer21. Number 1
		// has no extra behaviour, 2 and 5 shoot, 3 and 4 are the gangster and the hostage, and 20
		// and 21 are typed Crowd.
		Character(1, null);
		Character(2, ai => Shooter(ai, Shootfunctionality.Shootplayertype.Shootplayer));
		Character(3, ai => Hostage(ai, Hostagefunctionality.Hostagetplayertype.Gangster));
		Character(4, ai => Hostage(ai, Hostagefunctionality.Hostagetplayertype.Hostage));
		Character(5, ai => Shooter(ai, Shootfunctionality.Shootplayertype.Crowd));
		Character(20, ai => ai._Typeofplayer = AIproperties.AIplayertype.Crowd);
		Character(21, ai => ai._Typeofplayer = AIproperties.AIplayertype.Crowd);

		// Eleven cars are registered, and each level places AI_Moving_Vehicle1.
		for (int i = 1; i <= 11; i++)
		{
			GameObject car = new GameObject("AI_Moving_Vehicle" + i);
			Vehiclemove move = car.AddComponent<Vehiclemove>();
			move.Allaudiosources = new[] { car.AddComponent<AudioSource>(), car.AddComponent<AudioSource>() };
			move.Vehiclesound = new[] { new AudioClip("Engine") };
			move.Hornsounds = new[] { new AudioClip("Horn1"), new AudioClip("Horn2") };
			car.AddComponent<Collider>().radius = 1.5f;
			Resources.Register("Prefabs/AI_Moving_Vehicle" + i, car);
		}
	}

	// A character: its Standshoot clip hits the player a few times a second, a head and a body
	// hitbox, the six objects it may carry, its arrow and its skin.
	static void Character(int index, Action<AIproperties> kind)
	{
		GameObject body = new GameObject("AIplayer" + index);
		AIproperties ai = body.AddComponent<AIproperties>();
		ai._Thisagent = body.AddComponent<NavMeshAgent>();
		ai._Playeranim = body.AddComponent<Animator>();
		ai._Playeranim.Clipevents["Standshoot"] = ("DamagePlayer", 0.25f);
		ai.Shootparticle = Make("Gunfire", body, false);
		Hitbox head = Part("Head", body, 1.7f, 0.25f, ai);
		// The head's multiplier is 2, and the body keeps the default.
		head.Multiplier = 2;
		Hitbox torso = Part("Body", body, 1, 0.5f, ai);
		// Only the body hitbox checks triggers and carries the Hitbox tag.
		torso.CheckTrigger = true;
		torso.gameObject.tag = "Hitbox";
		ai.Allrigidbodyobjs = new[] { head.GetComponent<Rigidbody>(), torso.GetComponent<Rigidbody>() };
		// The names come from Extraobjecttype values 1 to 6, so value 0 gets no object.
		ai.Allobjectset = Many(6, i => Make(((AIproperties.Extraobjecttype)(i + 1)).ToString(), body));
		ai.Arrowobj = Make("Arrow", body, 0, 2.5f, 0);
		ai.Arrowobj.AddComponent<Lookplayer>();
		Getrandomtextures skin = body.AddComponent<Getrandomtextures>();
		skin.Objtoassignmat = Make("Mesh", body).AddComponent<SkinnedMeshRenderer>();
		skin.Allmat = new[] { new Material("Skin1"), new Material("Skin2") };
		// The kind's setup runs after the common parts, so Shooter and Hostage can read the
		// Animator and Gunfire object already set.
		kind?.Invoke(ai);
		// The prefab is registered after the kind runs, so it includes the kind's component.
		Resources.Register("AIplayer" + index, body);
	}

	static Hitbox Part(string name, GameObject body, float height, float radius, AIproperties ai)
	{
		GameObject part = Make(name, body, 0, height, 0);
		// Every part gets a collider of the given radius and its own Rigidbody, and its Hitbox
		// points back to the body's AIproperties.
		part.AddComponent<Collider>().radius = radius;
		part.AddComponent<Rigidbody>();
		Hitbox hitbox = part.AddComponent<Hitbox>();
		hitbox._Aiproperties = ai;
		return hitbox;
	}

	static void Shooter(AIproperties ai, Shootfunctionality.Shootplayertype type)
	{
		// The shooter shares the character's Animator and Gunfire object rather than having its
		// own.
		Shootfunctionality shooter = ai.gameObject.AddComponent<Shootfunctionality>();
		shooter._Currentplayertype = type;
		shooter._playeranim = ai._Playeranim;
		shooter._AIproperties = ai;
		shooter.Shootparticle = ai.Shootparticle;
	}

	static void Hostage(AIproperties ai, Hostagefunctionality.Hostagetplayertype type)
	{
		// The hostage behaviour is wired in the same way as Shooter, sharing the character's
		// Animator and Gunfire object.
		Hostagefunctionality hostage = ai.gameObject.AddComponent<Hostagefunctionality>();
		hostage._Currentplayertype = type;
		hostage._playeranim = ai._Playeranim;
		hostage._AIproperties = ai;
		hostage.Shootparticle = ai.Shootparticle;
	}
}
