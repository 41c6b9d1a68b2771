// Drives the host as a player types at it, and reads the screen it shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	// The characters of a level's layout, in the order they are spawned.
	public const int Walker = 0, Shooter = 1, Attacker = 2, Bomber = 3, Runner = 4, Gangster = 5, Hostage = 6, Crowd = 7;

	readonly Host host = new Host();

	public string Do(params string[] commands)
	{
		return string.Join("\n", commands.Select(command => host.Run(command)).Where(answer => answer.Length > 0));
	}

	public string Show() { return host.Run("show"); }

	public string Line(string start) { return Show().Split('\n').FirstOrDefault(line => line.StartsWith(start)) ?? ""; }

	public string Character(int index) { return Show().Split('\n').Where(line => line.StartsWith("Character ")).ElementAt(index); }

	public float Health() { return float.Parse(Regex.Match(Line("Player"), @"health ([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture); }

	// Opens a mission from the menu, with the missions up to it unlocked, and closes its target page.
	public void Start(int level)
	{
		PlayerPrefs.SetInt(Upgradepage.Totalmissionsunlocked, Math.Max(level, PlayerPrefs.GetInt(Upgradepage.Totalmissionsunlocked)));
		Do("click Play", "wait 1", "click Mission" + level, "wait 2", "click TargetClose");
	}

	// Turns the view onto a character's Head or Body, from what the screen says of it.
	public void Aim(int index, string part = "Head")
	{
		Match where = Regex.Match(Character(index), part + @" ([\d.]+) (left|right) ([\d.]+) (up|down)");
		float perPixel = 0.02f * Checkslidervalue.Sensitivityvalue;
		float right = float.Parse(where.Groups[1].Value, CultureInfo.InvariantCulture) * (where.Groups[2].Value == "left" ? -1 : 1);
		float up = float.Parse(where.Groups[3].Value, CultureInfo.InvariantCulture) * (where.Groups[4].Value == "down" ? -1 : 1);
		Do(FormattableString.Invariant($"drag {right / perPixel} {up / perPixel}"));
	}

	public void Shoot(int index, string part = "Head")
	{
		Aim(index, part);
		Do("click Shoot");
		while (Line("Player").Contains("reloading")) Do("wait 0.5");
	}

	public void Kill(int index, string part = "Head")
	{
		for (int shot = 0; shot < 5 && !Character(index).Contains(" dead,"); shot++) Shoot(index, part);
		Assert.Contains(" dead,", Character(index));
	}
}
