// The rules, branches and error paths the jobs rest on, related cases grouped.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test checks one rule the jobs depend on. A second Play within a test starts a new Host, and
/// the asserts after it show that saved data starts fresh again.
/// </summary>
public class RuleTests
{
	readonly Play play = new Play();

	[Fact]
	public void TheRewardIsPaidOnceAndOnlyForTheNewestLevel()
	{
		play.Start(2);
		// Calling the page twice must pay only once: 600 cash, with missions unlocked raised from
		// 2 to 3.
		UIcontrol.Obj.ShowLevelComplete();
		UIcontrol.Obj.ShowLevelComplete();
		Assert.Equal(600, Upgradepage.CheckCash());
		Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked));
		// A new Play starts over with no cash. With five missions unlocked, finishing level 2
		// still shows 600 but pays nothing and leaves the count at 5.
		Play replay = new Play();
		replay.Start(2);
		PlayerPrefs.SetInt(Upgradepage.Totalmissionsunlocked, 5);
		UIcontrol.Obj.ShowLevelComplete();
		Assert.Contains("Reward: 600", replay.Show());
		Assert.Equal(0, Upgradepage.CheckCash());
		Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked));
	}

	[Theory]
	[InlineData(14, 14, "BuyAllGuns, BuyAllMissions, BuyEverything, BuyNoAds")]
	[InlineData(15, 1, "BuyAllMissions, BuyEverything")]
	[InlineData(1, 15, "BuyAllGuns, BuyEverything")]
	[InlineData(15, 15, "")]
	public void EachStoreButtonHidesWhenWhatItSellsIsAllUnlocked(int guns, int missions, string shown)
	{
		// The owned guns come first, then zeros up to 23 flags.
		PlayerPrefs.SetString(Upgradepage.Gunsunlocked, new string('1', guns) + new string('0', 23 - guns));
		PlayerPrefs.SetInt(Upgradepage.Totalmissionsunlocked, missions);
		play.Do("click Upgrade", "wait 1", "click Store", "wait 3");
		Assert.Equal("Controls: " + shown + (shown.Length > 0 ? ", " : "") + "StoreBack", play.Line("Controls"));
	}

	[Fact]
	public void TheTutorialUnlocksOneStepAtATimeAndBringsTheCharactersAtItsEnd()
	{
		play.Do("click Play", "wait 1", "click Mission1", "wait 1");
		// Shoot stays blocked and Jump hidden until the tips reach them. Each tip step allows one
		// use and then blocks the control again, as the second Shoot and Zoom clicks show.
		Assert.Equal("Shoot is blocked", play.Do("click Shoot"));
		Assert.Equal("Jump is hidden", play.Do("click Jump"));
		play.Do("click TipNext", "click TipGo", "click Shoot");
		Assert.Equal("Shoot is blocked", play.Do("click Shoot"));
		play.Do("click Zoom");
		Assert.Equal("Zoom is blocked", play.Do("click Zoom"));
		play.Do("wait 2", "click Zoom", "click Jump");
		// After Jump, the look area stays blocked until the Crouch step. The two Crouch clicks
		// open every control and the last tip, and the characters appear 0.1 s later.
		Assert.Equal("LookArea is blocked", play.Do("drag 10 0"));
		play.Do("click Crouch");
		Assert.DoesNotContain("Character", play.Show());
		play.Do("click Crouch");
		Assert.Contains("Controls: Pause, LookArea, Shoot, Zoom, ZoomSlider 0, Crouch, Jump", play.Show());
		Assert.Contains("Tip9: ELIMINATE THE TARGETS", play.Show());
		play.Do("wait 0.1");
		Assert.Contains("Character", play.Show());
		// Four seconds on, the game is paused again.
		play.Do("wait 4");
		Assert.Contains("(paused)", play.Show());
	}

	[Fact]
	public void WhenTimeRunsOutAWatchedVideoResumesWithAMinuteElseTheMissionFails()
	{
		play.Start(2);
		// At 178 s there is no resume offer yet; a second later it appears.
		play.Do("wait 178");
		Assert.DoesNotContain("ResumePage", play.Line("Shown"));
		play.Do("wait 1", "click WatchVideoResume");
		// The video adds time, shown as 0:59. When that runs out, the offer returns, and the
		// result only follows five seconds later.
		Assert.Contains("Timer: 0:59", play.Show());
		play.Do("wait 62");
		Assert.Contains("ResumePage", play.Line("Shown"));
		Assert.DoesNotContain("Result", play.Show());
		play.Do("wait 5");
		Assert.Contains("Result: MISSION FAILED!", play.Show());
	}

	[Fact]
	public void APlayerShotDownIsOfferedTheResumeThatRevivesHimAtHalfHealth()
	{
		// On level 7 the shooters fire without being provoked, so the test just waits until the
		// player is down.
		play.Start(7);
		while (!play.Line("Player").Contains("dead")) play.Do("wait 5");
		Assert.Contains("Blood Bloodlevel3", play.Line("Shown"));
		Assert.Contains("ResumePage", play.Line("Shown"));
		play.Do("click WatchVideoResume");
		// Reviving restores half health, 50, and the health bar reads 0.5.
		Assert.Contains("Player: health 50,", play.Show());
		Assert.Contains("Health 0.5", play.Line("Shown"));
	}

	[Fact]
	public void HealthPoolsGrowToTheirCapThenGiveNothingUntilOneIsFree()
	{
		play.Start(2);
		// Ten hit effects can be taken at once, and the eleventh request gets null. After 0.2 s
		// one is free again and is handed out without growing the pool.
		for (int i = 0; i < 10; i++) Assert.NotNull(Poolmanager.Obj.GetHiteffectobj());
		Assert.Null(Poolmanager.Obj.GetHiteffectobj());
		play.Do("wait 0.2");
		Assert.Contains(Poolmanager.Obj.GetHiteffectobj(), Poolmanager.Obj.Hiteffectpool);
		Assert.Equal(10, Poolmanager.Obj.Hiteffectpool.Count);
	}

	[Fact]
	public void HittingTheAttackerFailsTheMissionTwentySecondsLaterUnlessHeDies()
	{
		play.Start(2);
		// A body hit starts the attacker's escape. He is still running at 19.5 s and the mission
		// has failed by 20.5 s; killing him stops the countdown.
		play.Shoot(Play.Attacker, "Body");
		play.Do("wait 19.5");
		Assert.Contains("Allcontrols", play.Line("Shown"));
		play.Do("wait 1");
		Assert.Contains("Cause: THE TARGET GOT AWAY!", play.Show());
		Play again = new Play();
		again.Start(2);
		again.Shoot(Play.Attacker, "Body");
		again.Kill(Play.Attacker);
		again.Do("wait 21");
		Assert.Contains("Allcontrols", again.Line("Shown"));
	}

	[Fact]
	public void ShootersHitThePlayerForEightTenthsOfTheirDamageOnLevelThirteen()
	{
		play.Start(7);
		play.Do("wait 11");
		float lost = 100 - play.Health();
		Play thirteen = new Play();
		thirteen.Start(13);
		thirteen.Do("wait 11");
		// The guard makes sure level 7 did real damage before comparing. Level 13 must lose 0.8 of
		// it, to two decimal places.
		Assert.True(lost > 5);
		Assert.Equal(lost * 0.8f, 100 - thirteen.Health(), 2);
	}

	[Fact]
	public void AShooterHurtOnAnOrdinaryLevelShootsBack()
	{
		play.Start(2);
		play.Do("wait 10");
		// On level 2 the shooters hold fire until they are hurt.
		Assert.Equal(100, play.Health());
		play.Shoot(Play.Shooter, "Body");
		play.Do("wait 3");
		Assert.True(play.Health() < 100);
	}

	[Fact]
	public void AShooterKilledByHisFirstHitNeverTurnsToShootThePlayer()
	{
		play.Start(7);
		// The index assumes Engine lists AIproperties in the same spawn order that Play's
		// constants follow.
		AIproperties shooter = Engine.Components<AIproperties>()[Play.Shooter];
		// One head shot kills him, and his status must stay Idle both then and five seconds later.
		play.Shoot(Play.Shooter);
		Assert.Contains(" dead,", play.Character(Play.Shooter));
		Assert.Equal(AIproperties.AIplayerstatus.Idle, shooter._CurrentPlayerStatus);
		play.Do("wait 5");
		Assert.Equal(AIproperties.AIplayerstatus.Idle, shooter._CurrentPlayerStatus);
	}

	[Fact]
	public void TheBomberReachingHisZoneExplodesAndHurtsThePlayerNearby()
	{
		play.Start(2);
		// Once hit, the bomber makes for his zone. Twelve seconds later he is gone, the player has
		// lost 30 health, the camera shakes and the mission fails.
		play.Shoot(Play.Bomber, "Body");
		play.Do("wait 12");
		Assert.Contains("gone", play.Character(Play.Bomber));
		Assert.Contains("health 70,", play.Line("Player"));
		Assert.Contains("camera Shake", play.Line("Player"));
		Assert.Contains("Result: MISSION FAILED!", play.Show());
	}

	[Theory]
	[InlineData(Play.Walker, 9)]
	[InlineData(Play.Runner, 14)]
	public void AHurtTargetThatReachesHisEscapeFailsTheMission(int target, float seconds)
	{
		play.Start(2);
		play.Shoot(target, "Body");
		// The Walker reaches his escape within 9 s, the Runner within 14 s.
		play.Do("wait " + seconds);
		Assert.Contains("Result: MISSION FAILED!", play.Show());
		Assert.Contains("Kills: 0", play.Show());
	}

	[Fact]
	public void NoShotLeavesTheGunWhileItReloads()
	{
		play.Start(2);
		// This drags up, empties the five-shot gun and drags back down. The next shot is clicked
		// during the reload and must not hurt the target.
		play.Do("drag 0 200", "click Shoot", "click Shoot", "click Shoot", "click Shoot", "click Shoot", "drag 0 -200");
		play.Shoot(Play.Gangster, "Body");
		Assert.Contains("health 100,", play.Character(Play.Gangster));
		play.Do("wait 2");
		play.Shoot(Play.Gangster, "Body");
		Assert.Contains("health 50,", play.Character(Play.Gangster));
	}

	[Fact]
	public void TheNextArrowDimsAtTheLastGun()
	{
		play.Do("click Upgrade", "wait 2");
		// From Gun1, 19 clicks reach Gun20. The twentieth click must leave it there, with Next
		// dimmed.
		for (int i = 0; i < 20; i++) play.Do("click Next");
		Assert.Contains("Gun20", play.Line("Shown"));
		Assert.Contains("Next (dimmed)", play.Line("Controls"));
		Assert.DoesNotContain("Previous (dimmed)", play.Line("Controls"));
	}
}
