// One short test a job, each played from the menu with the commands a player types.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from fresh saved data and checks what the screen text and PlayerPrefs report
/// after a player's clicks, waits and drags.
/// </summary>
public class JobTests
{
	/// <summary>
	/// xUnit builds a new JobTests for every test, so each test drives its own Play and Host.
	/// Play.cs turns off parallel runs because tests share static state such as PlayerPrefs and the
	/// Obj instances.
	/// </summary>
	readonly Play play = new Play();

	[Fact]
	public void StartShowsTheMenuWithFreshSavedDataAndMusic()
	{
		string screen = play.Show();
		Assert.Contains("Scene Menu", screen);
		Assert.Contains("MenuPage", screen);
		Assert.Contains("playing MenuMusic", screen);
		// There are twenty-three gun flags, one character each, and only the first gun is owned.
		Assert.Equal("1" + new string('0', 22), PlayerPrefs.GetString(Upgradepage.Gunsunlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked));
		Assert.Equal(0, Upgradepage.CheckCash());
		Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue));
	}

	[Fact]
	public void MissionsPageLocksFromTheSavedCountAndLoadsAnUnlockedMission()
	{
		// Only one mission is unlocked, so clicking Mission2 must leave the menu in place.
		play.Do("click Play", "wait 1", "click Mission2", "wait 1");
		Assert.Contains("Unlock1, Lock2", play.Line("Shown"));
		Assert.Contains("Scene Menu", play.Show());
		play.Do("click Mission1", "wait 0.1");
		Assert.Contains("Shown: Level1,", play.Show());
		Assert.Contains("Scene Theme_1", play.Show());
	}

	[Fact]
	public void UpgradePageBrowsesBuysAndPlays()
	{
		play.Do("click Upgrade", "wait 2");
		Assert.Contains("Previous (dimmed)", play.Show());
		// From Gun1, one Next click reaches Gun2, the first gun with a price.
		play.Do("click Next");
		Assert.Contains("Price: 1000", play.Show());
		Assert.Contains("Damage: 55", play.Show());
		// With no cash this Buy changes nothing. After Addcash(1500) the same click sets flag 1
		// and leaves 1500 - 1000 = 500.
		play.Do("click Buy");
		Assert.Equal('0', PlayerPrefs.GetString(Upgradepage.Gunsunlocked)[1]);
		Upgradepage.Addcash(1500);
		play.Do("click Buy");
		Assert.Equal('1', PlayerPrefs.GetString(Upgradepage.Gunsunlocked)[1]);
		Assert.Contains("Cash: 500", play.Show());
		play.Do("click UpgradePlay", "wait 1");
		Assert.Contains("MissionsPage Setin", play.Line("Shown"));
	}

	[Fact]
	public void WatchVideoPopupUnlocksTheFirstLockedGun()
	{
		// The popup offers the first locked gun, which is Gun2 when only Gun1 is owned.
		play.Do("wait 2", "click FreeGun");
		Assert.Contains("WatchVideoPopup", play.Line("Shown"));
		Assert.Contains("Gun2", play.Line("Shown"));
		// The close control is absent at first and only appears after five more seconds.
		Assert.DoesNotContain("ClosePopup", play.Line("Controls"));
		play.Do("wait 5");
		Assert.Contains("ClosePopup", play.Line("Controls"));
		play.Do("click WatchVideo", "wait 1");
		Assert.Equal("11", PlayerPrefs.GetString(Upgradepage.Gunsunlocked).Substring(0, 2));
		Assert.Contains("UpgradePage Setin", play.Line("Shown"));
	}

	[Fact]
	public void WatchVideoPopupShowsTheFirstGunWhenEveryGunIsOwned()
	{
		// Only the first 20 flags are set. The test expects the popup to fall back to Gun1, so the
		// three trailing zeros must not count as a locked gun.
		PlayerPrefs.SetString(Upgradepage.Gunsunlocked, new string('1', 20) + "000");
		play.Do("wait 2", "click FreeGun");
		// The \b keeps Gun10 to Gun19 from matching.
		Assert.Matches(@"WatchVideoPopup.*\bGun1\b", play.Line("Shown"));
	}

	[Fact]
	public void StorePageShowsCashAndHidesWhatIsAllUnlocked()
	{
		// Every gun is owned while missions stay at the default of one, so only the mission offers
		// remain; .* allows text after each name.
		PlayerPrefs.SetString(Upgradepage.Gunsunlocked, new string('1', 23));
		Upgradepage.Addcash(700);
		play.Do("click Upgrade", "wait 1", "click Store", "wait 1");
		Assert.Contains("StoreCash: 700", play.Show());
		Assert.Matches("Controls: BuyAllMissions.*, BuyEverything.*, StoreBack", play.Show());
	}

	[Fact]
	public void SettingsTurnSoundOffAndOnAndSaveTheSensitivityUsedForAiming()
	{
		play.Do("click Settings", "wait 0.1", "click SoundOff");
		Assert.Contains("volume 0", play.Show());
		play.Do("click SoundOn", "slide Sensitivity 7.3");
		Assert.Contains("volume 1", play.Show());
		// 7.3 is expected to be stored as 8, so the slider value is rounded up, not to the nearest
		// whole number.
		Assert.Equal(8, PlayerPrefs.GetInt(Upgradepage.Sensitivityvalue));
		play.Start(2);
		play.Do("drag 10 0");
		// As in Play.Aim, each pixel of drag turns the view by 0.02 × sensitivity: 0.02 × 8 =
		// 0.16, and 10 pixels give 1.6. The trailing space stops values such as 1.65 from
		// matching.
		Assert.Contains("aim yaw 1.6 ", play.Line("Player"));
	}

	[Fact]
	public void PagesSlideTheFadeTurnsItselfOffAndButtonsScaleIn()
	{
		play.Do("wait 2", "click Play");
		Assert.Contains("MenuPage Setout", play.Line("Shown"));
		Assert.Contains("Fade", play.Line("Shown"));
		// Within half a second the fade has hidden itself while the next page has slid in.
		play.Do("wait 0.5");
		Assert.DoesNotContain("Fade", play.Line("Shown"));
		Assert.Contains("MissionsPage Setin", play.Line("Shown"));
		// Buttons start at scale 0 and show a fractional scale while the tween runs. Once it ends,
		// the name has no suffix and the old page is gone.
		Assert.Contains("Mission1 (scale 0)", play.Line("Controls"));
		play.Do("wait 1.2");
		Assert.Matches(@"Mission1 \(scale \d\.\d+\)", play.Line("Controls"));
		play.Do("wait 1");
		Assert.Contains("Controls: Mission1, ", play.Show());
		Assert.DoesNotContain("MenuPage", play.Line("Shown"));
	}

	[Fact]
	public void LevelStartShowsOnlyTheChosenLevelAndItsTargetPagePauses()
	{
		PlayerPrefs.SetInt(Upgradepage.Totalmissionsunlocked, 5);
		play.Do("click Play", "wait 1", "click Mission5", "wait 2");
		// Mission5 opens in Theme_2, and the game stays paused while the target page is up.
		Assert.Contains("Scene Theme_2 (paused)", play.Show());
		Assert.Contains("Shown: Level5, Allcontrols", play.Show());
		Assert.Contains("TargetText: ELIMINATE THE MASS SHOOTER", play.Show());
		Assert.Contains("Timer: 2:58", play.Show());
		// The timer only runs once the page is closed: two seconds take it from 2:58 to 2:56. The
		// level has six targets.
		play.Do("click TargetClose", "wait 2");
		Assert.Contains("Timer: 2:56", play.Show());
		Assert.Contains("Target: 0 / 6", play.Show());
	}

	[Fact]
	public void AShotHurtsWhatIsAimedAtAndItsHitEffectMakesNeighboursRun()
	{
		play.Start(2);
		// A body shot takes 50 of 100 health. The head shot that follows does 100, leaving -50.
		play.Shoot(Play.Gangster, "Body");
		Assert.Contains("health 50,", play.Character(Play.Gangster));
		play.Do("wait 0.3");
		// The hit effect sends a nearby innocent running within 0.3 s.
		Assert.Contains("innocent Run", play.Character(Play.Crowd));
		play.Shoot(Play.Gangster);
		Assert.Contains("dead, health -50", play.Character(Play.Gangster));
		Assert.Contains("Target: 1 / 6", play.Show());
		Assert.Contains("Headshot", play.Line("Shown"));
	}

	[Fact]
	public void ZoomButtonAndSliderSetTheFieldOfViewButNotWhileReloading()
	{
		play.Start(2);
		play.Do("click Zoom");
		Assert.Contains("fov 30", play.Show());
		Assert.Contains("Scope Scope1", play.Show());
		// The second Zoom click leaves the scope view, and the slider at 0.5 gives a field of view
		// of 45.
		play.Do("click Zoom", "slide ZoomSlider 0.5", "drag 0 200");
		Assert.Contains("fov 45", play.Show());
		// Five shots empty the gun. A slider move during the reload is ignored, so the view stays
		// at 45.
		play.Do("click Shoot", "click Shoot", "click Shoot", "click Shoot", "click Shoot", "slide ZoomSlider 1", "wait 0.1");
		Assert.Contains("reloading", play.Show());
		Assert.Contains("fov 45", play.Show());
	}

	[Fact]
	public void TheLastKillSendsTheFinalBulletAndTheLevelCompletePagePays()
	{
		play.Start(2);
		play.Kill(Play.Shooter);
		play.Shoot(Play.Shooter);
		foreach (int target in new[] { Play.Attacker, Play.Bomber, Play.Runner, Play.Walker, Play.Gangster })
		{
			// The Walker is killed with body shots, so five of the six kills are headshots.
			play.Kill(target, target == Play.Walker ? "Body" : "Head");
		}
		Assert.Contains("Shown: Level2, Allcontrols", play.Show());
		// Until the level-complete page appears, six seconds after the last kill, the level's
		// controls stay shown.
		play.Do("wait 6");
		string screen = play.Show();
		Assert.Contains("Result: NEXT LEVEL UNLOCKED", screen);
		Assert.Contains("Kills: 6", screen);
		Assert.Contains("Headshots: 5", screen);
		Assert.Contains("Reward: 600", screen);
		// Finishing level 2 unlocks level 3 and pays 600. The video reward then adds 1000 more,
		// for 1600.
		Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked));
		play.Do("click WatchVideoReward");
		Assert.Contains("Cash: 1600", play.Show());
	}

	[Fact]
	public void KillingAnInnocentFailsTheMission()
	{
		play.Start(2);
		play.Shoot(Play.Hostage, "Body");
		Assert.Contains("Cause: YOU'VE KILLED AN INNOCENT!", play.Show());
		// The cause shows at once; the result follows four seconds later.
		play.Do("wait 4");
		Assert.Contains("Result: MISSION FAILED!", play.Show());
		Assert.Contains("NextText: RETRY", play.Show());
	}

	[Fact]
	public void CharactersPatrolRunWhenHurtAndShootersShootThePlayer()
	{
		play.Start(13);
		string walker = play.Character(Play.Walker);
		play.Do("wait 1");
		// A patrolling walker's line changes within a second.
		Assert.NotEqual(walker, play.Character(Play.Walker));
		play.Do("wait 9");
		Assert.Contains("Shootplayer Standshoot", play.Character(Play.Shooter));
		Assert.Matches("Idle (Standshoot|Standtocrouch|Crouchtostand)", play.Character(Play.Attacker));
		Assert.Contains("Idle Criminalaimtohostage", play.Character(Play.Gangster));
		Assert.Contains("Idle Hostageanim", play.Character(Play.Hostage));
		Assert.True(play.Health() < 100);
		// Once hurt, the walker switches to running.
		play.Shoot(Play.Walker, "Body");
		play.Do("wait 1");
		Assert.Contains("target Run", play.Character(Play.Walker));
	}

	[Fact]
	public void CrouchAndJumpPlayTheCameraAnimationsAndAJumpStandsUp()
	{
		play.Start(2);
		play.Do("click Crouch");
		Assert.Contains("camera Crouchmode", play.Show());
		// A Jump while crouched only stands the player up; the second Jump jumps.
		play.Do("click Jump");
		Assert.Contains("camera Normalmode", play.Show());
		play.Do("click Jump");
		Assert.Contains("camera Jump", play.Show());
	}

	[Fact]
	public void PauseResumeAndHomeToTheUpgradePage()
	{
		play.Start(2);
		play.Do("click Pause");
		Assert.Contains("(paused)", play.Show());
		Assert.Contains("PausePage", play.Show());
		Assert.Equal("Shoot is covered", play.Do("click Shoot"));
		play.Do("click Resume");
		Assert.DoesNotContain("(paused)", play.Show());
		// Home leaves the level for the menu, opening on the upgrade page.
		play.Do("click Pause", "click Home", "wait 1");
		Assert.Contains("Scene Menu", play.Show());
		Assert.Contains("UpgradePage Setin", play.Line("Shown"));
	}

	[Fact]
	public void CarsDriveAndSwapTracksAtTheResetZones()
	{
		play.Start(2);
		// The car is found by the position 50 it reports and is then followed by name. Seven
		// seconds later it is expected at 56, heading 180.
		string car = Regex.Match(play.Show(), @"Car (\S+) at 50 ").Groups[1].Value;
		play.Do("wait 7");
		Assert.Matches(" at 56 .* heading 180", play.Line("Car " + car));
	}

	[Fact]
	public void EffectPoolsGrowToTheirCapsThenReuse()
	{
		play.Start(2);
		play.Kill(Play.Gangster);
		// The shots keep coming after the pools fill: hit effects stop at a cap of ten and muzzle
		// effects at twelve, and are reused after that.
		for (int shot = 0; shot < 11; shot++)
		{
			play.Shoot(Play.Gangster, "Body");
			play.Do("wait 0.2");
		}
		Assert.Equal(10, Poolmanager.Obj.Hiteffectpool.Count);
		Assert.Equal(12, Poolmanager.Obj.Muzzleeffectpool.Count);
	}
}
