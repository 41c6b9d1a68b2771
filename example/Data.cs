// What a Unity inspector would hold for both scenes, written once: gun prices and specs, and per
// level the timer, the target's health, the reward, the objective and the fail cause.
using System.Linq;

public static class Data
{
	public const int Guns = 20;
	public const int Levels = 15;

	public static readonly int[] Gunprices = Enumerable.Range(0, Guns).Select(i => i * 1000).ToArray();

	public static Upgradepage.Weapons[] Gunspecs()
	{
		return Enumerable.Range(0, Guns).Select(i => new Upgradepage.Weapons { Powervalue = 100 + i * 40, Damage = 50 + i * 5, Bullets = 5 + i / 4 }).ToArray();
	}

	public static readonly int[] Timervalues = Enumerable.Range(1, Levels).Select(level => level == 1 ? 300 : 180).ToArray();

	public static readonly int[] Healthvalues = Enumerable.Repeat(100, Levels).ToArray();

	// UIcontrol reads the reward at the level's own number, so index 0 is never paid.
	public static readonly int[] Rewardvalues = Enumerable.Range(0, Levels + 1).Select(level => level == 0 ? 0 : 400 + level * 100).ToArray();

	public static readonly string[] Objectives = { "ELIMINATE THE MASS SHOOTER", "TAKE DOWN ALL THE ARMED ATTACKERS", "ELIMINATE THE MASS SHOOTER", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER", "ELIMINATE THE MASS SHOOTER", "HELP THE COPS AND SHOOT THE DON", "ELIMINATE THE SPIES WITH THE SUITCASE", "TAKE DOWN ALL THE ARMED ATTACKERS", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER", "HELP THE COPS AND SHOOT THE ARMED ATTACKERS", "HELP THE COPS AND SHOOT THE DON", "HELP THE COPS AND SHOOT THE DON", "ELIMINATE THE SPIES WITH THE SUITCASE", "TAKE DOWN ALL THE ARMED ATTACKERS", "LOCATE AND NEUTRALISE THE SUICIDE BOMBER" };

	public static readonly string[] Causes = Objectives.Select(objective => objective.Contains("BOMBER") ? "THE BOMBER REACHED HIS TARGET!" : objective.Contains("SPIES") ? "THE SPIES ESCAPED WITH THE SUITCASE!" : objective.Contains("DON") ? "THE DON GOT AWAY!" : "THE TARGET GOT AWAY!").ToArray();

	public static readonly string[] Loadingtips = { "AIM FOR THE HEAD: IT TAKES TWICE THE DAMAGE", "A HURT TARGET RUNS FOR HIS ESCAPE", "NEVER HIT AN INNOCENT" };

	public static readonly string[] Tutorialtips = { "WELCOME, SNIPER. YOUR TARGETS ARE AHEAD", "DRAG ON THE SCREEN TO AIM", "TAP SHOOT TO FIRE", "TAP ZOOM TO LOOK THROUGH THE SCOPE", "TAP ZOOM AGAIN TO ZOOM OUT", "TAP CROUCH TO TAKE COVER", "TAP CROUCH AGAIN TO STAND UP", "TAP JUMP", "ELIMINATE THE TARGETS" };
}
