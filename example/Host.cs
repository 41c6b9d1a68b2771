// The console host: it does the Unity player's part. It builds the scenes in code (Menu.cs, Theme.cs),
// runs the frame loop of the stand-in engine, passes the player's taps and drags to the controls,
// and tells what is on screen in words. Commands, one a line: click, press, release, drag, slide,
// wait, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Host
{
	// A scene's Button or EventTrigger: a named object with an Image, and what its events call.
	class Control
	{
		public Image Image;
		public Slider Slider;
		public Action Down, Up;
	}

	static readonly Dictionary<string, Control> Controls = new Dictionary<string, Control>();
	static readonly List<(GameObject Obj, Func<bool> Seen)> Views = new List<(GameObject, Func<bool>)>();
	static readonly List<GameObject> Covers = new List<GameObject>();
	static readonly Dictionary<string, int> Held = new Dictionary<string, int>();
	static int Nextfinger;

	// The game's statics as a fresh run of the player has them.
	static readonly (FieldInfo Field, object Value)[] Firststatics = typeof(UIcontrol).Assembly.GetTypes()
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly && !field.DeclaringType.ContainsGenericParameters)
		.Select(field => (field, field.GetValue(null))).ToArray();

	public Host()
	{
		Engine.Reset();
		// Statics are restored after Engine.Reset and before any scene is built, so the first Menu
		// scene's scripts start from the values captured when Firststatics was initialised.
		foreach ((FieldInfo field, object value) in Firststatics) field.SetValue(null, value);
		// Seed 1 gives every run with the same commands the same random choices.
		UnityEngine.Random.InitState(1);
		Prefabs();
		SceneManager.Register("Menu", Menu);
		for (int theme = 1; theme <= 3; theme++)
		{
			// The loop variable is copied on each pass so each registered lambda builds its own
			// theme. Capturing theme itself would leave all three lambdas reading its final value,
			// 4.
			int number = theme;
			SceneManager.Register("Theme_" + number, () => Theme(number));
		}
		// LoadSceneAsync only requests the load. The two frames after it run before the first
		// command is read.
		SceneManager.LoadSceneAsync("Menu");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Main()
	{
		Host host = new Host();
		// Commands are read until input ends. An empty answer prints nothing, so silent commands
		// such as wait leave no blank lines.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			string answer = host.Run(line);
			if (answer.Length > 0) Console.WriteLine(answer);
		}
	}

	public string Run(string line)
	{
		// Arguments are read by position with no count check, so each command needs all its words
		// present. Extra spaces between words are ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0])
		{
			case "click":
				// A click is a press and then a release, each running its own frame. If the press
				// is refused, its message is returned and no release is tried, because nothing is
				// held.
				string refusal = Press(words[1]);
				return refusal.Length > 0 ? refusal : Release(words[1]);
			case "press": return Press(words[1]);
			case "release": return Release(words[1]);
			case "drag": return Drag(Number(words[1]), Number(words[2]));
			case "slide": return Slide(words[1], Number(words[2]));
			case "wait":
				// Seconds become a frame count by dividing by Engine.Step and rounding to even at
				// midpoints. A wait shorter than half a step, or a negative wait, runs no frames.
				for (int frame = (int)Math.Round(Number(words[1]) / Engine.Step); frame > 0; frame--) Engine.Frame();
				return "";
			case "show": return Show();
			default: return "Commands: click NAME, press NAME, release NAME, drag DX DY, slide NAME VALUE, wait SECONDS, show";
		}
	}

	/// <summary>
	/// Parsing uses the invariant culture, so "0.5" reads the same under any machine locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// A control is hidden when its object or any parent is inactive, or when its own Image is
	/// switched off. The Image's alpha does not count here; Show marks a low alpha separately as
	/// dimmed.
	/// </summary>
	static bool Hidden(Control control) { return !control.Image.gameObject.activeInHierarchy || !control.Image.enabled; }

	// A full-screen page or popup that is shown takes every touch but those on its own controls.
	static bool Covered(Control control)
	{
		// For each active cover, the control's transform is walked up through its parents.
		// Reaching the root without meeting the page means the control is outside it. With two
		// covers active, a control is free only if it sits under both.
		foreach (GameObject page in Covers.Where(page => page.activeInHierarchy))
		{
			Transform part = control.Image.transform;
			while (part != null && part != page.transform) part = part.parent;
			if (part == null) return true;
		}
		return false;
	}

	static string Refusal(string name)
	{
		// Checks run in order: missing, hidden, covered, blocked. The first failure names the
		// reason, and null means the control can be touched. Callers of Press test for an empty
		// string instead, because Press returns "" on success.
		if (!Controls.TryGetValue(name, out Control control)) return "No control " + name;
		if (Hidden(control)) return name + " is hidden";
		if (Covered(control)) return name + " is covered";
		if (!control.Image.raycastTarget) return name + " is blocked";
		return null;
	}

	// A finger goes down on the control for one frame and stays there.
	static string Press(string name)
	{
		string refusal = Refusal(name);
		if (refusal != null) return refusal;
		// The finger id ties this touch to the control's name, so Release removes only this
		// control's touch.
		int finger = Nextfinger++;
		Held[name] = finger;
		// The touch is added in the Began phase and Down runs before the frame, so scripts see the
		// began touch during exactly one frame.
		Input.Touches.Add(new Touch { fingerId = finger, phase = TouchPhase.Began });
		Controls[name].Down?.Invoke();
		Engine.Frame();
		// After that frame the same touch becomes Stationary with no movement, so later frames
		// read it as held rather than newly begun.
		Feed(finger, TouchPhase.Stationary, 0, 0);
		return "";
	}

	static string Release(string name)
	{
		// Remove both checks and forgets the press. Releasing a name that is not held changes
		// nothing and only reports it.
		if (!Held.Remove(name, out int finger)) return name + " is not held";
		// The touch leaves the list before Up runs and before the frame, so the next frame sees no
		// finger for this control.
		Input.Touches.RemoveAll(touch => touch.fingerId == finger);
		Controls[name].Up?.Invoke();
		Engine.Frame();
		return "";
	}

	static string Drag(float dx, float dy)
	{
		// A drag is a press, one frame of movement and a release on LookArea, three frames in all.
		// The dx and dy values are the touch's deltaPosition during the middle frame only.
		string refusal = Press("LookArea");
		if (refusal.Length > 0) return refusal;
		Feed(Held["LookArea"], TouchPhase.Moved, dx, dy);
		Engine.Frame();
		return Release("LookArea");
	}

	static void Feed(int finger, TouchPhase phase, float dx, float dy)
	{
		int index = Input.Touches.FindIndex(touch => touch.fingerId == finger);
		// A Touch is replaced as a whole value. A finger that is no longer in the list is skipped
		// without a message.
		if (index >= 0) Input.Touches[index] = new Touch { fingerId = finger, phase = phase, deltaPosition = new Vector2(dx, dy) };
	}

	static string Slide(string name, float value)
	{
		string refusal = Refusal(name);
		if (refusal != null) return refusal;
		// The value is set directly and Up then runs the change actions, so no touch or finger is
		// involved. One frame follows.
		Controls[name].Slider.value = value;
		Controls[name].Up?.Invoke();
		Engine.Frame();
		return "";
	}

	// The renderer's part, in words.
	static string Show()
	{
		StringBuilder screen = new StringBuilder("Scene " + Engine.Scene + (Time.timeScale == 0 ? " (paused)" : "") + "\n");
		// A view is listed when it is active in the hierarchy, its Image (if it has one) is
		// enabled, and its own condition (if it has one) holds.
		screen.Append("Shown: " + string.Join(", ", Views.Where(view => view.Obj.activeInHierarchy && Visible(view.Obj) && (view.Seen == null || view.Seen())).Select(view => Describe(view.Obj))) + "\n");
		screen.Append("Controls: " + string.Join(", ", Controls.Where(pair => !Hidden(pair.Value) && !Covered(pair.Value)).Select(pair => pair.Key
			+ (pair.Value.Image.raycastTarget ? "" : " (blocked)") + (pair.Value.Image.color.a < 1 ? " (dimmed)" : "")
			+ (pair.Value.Slider ? " " + Format(pair.Value.Slider.value) : "")
			+ (Math.Abs(pair.Value.Image.transform.localScale.x - 1) > 0.001f ? " (scale " + Format(pair.Value.Image.transform.localScale.x) + ")" : ""))) + "\n");
		foreach (Text text in Engine.Components<Text>())
			if (text.enabled && text.gameObject.activeInHierarchy && text.text.Length > 0) screen.Append(text.name + ": " + text.text + "\n");
		// Only looping, unmuted, playing sources on active objects are listed, so one-shot sources
		// such as ButtonSound never appear.
		screen.Append("Sound: volume " + Format(AudioListener.volume) + ", playing " + string.Join(", ", Engine.Components<AudioSource>()
			.Where(source => source.isPlaying && source.loop && !source.mute && source.gameObject.activeInHierarchy).Select(source => source.name)) + "\n");
		if (playercontroller.Obj)
		{
			playercontroller player = playercontroller.Obj;
			Transform aim = player.transform;
			// Yaw is wrapped into -180..180, and pitch is negated so that looking up prints as
			// positive, because a transform's x angle grows when it tilts down.
			screen.Append("Player: health " + Format(player.hitpoints) + (player.IsDead ? " dead" : "") + ", aim yaw " + Format(Signed(aim.eulerAngles.y))
				+ " pitch " + Format(-Signed(aim.eulerAngles.x)) + ", fov " + Format(player.GetComponent<genericShooter>().Playercamera.fieldOfView)
				+ (player.Playercamanim.State.Length > 0 ? ", camera " + player.Playercamanim.State : "") + ", gun " + player.Allguns.First(gun => gun.activeSelf).name
				+ (genericShooter.isreloading ? ", reloading" : "") + "\n");
			foreach (AIproperties character in Engine.Components<AIproperties>())
			{
				// A character of type AIPlayer prints as target and any other type as innocent. An
				// inactive character prints as gone before its dead flag is checked.
				screen.Append("Character " + character.name + " " + (character._Typeofplayer == AIproperties.AIplayertype.AIPlayer ? "target" : "innocent")
					+ " " + (!character.gameObject.activeInHierarchy ? "gone" : character.Isdead ? "dead" : character._CurrentPlayerStatus + " " + character._Playeranim.State)
					+ ", health " + character.Healthvalue + ", " + Format(Vector3.Distance(aim.position, character.transform.position)) + " m");
				foreach (Transform part in character.transform)
					if (part.GetComponent<Hitbox>())
					{
						// Each hitbox's bearing from the aim is wrapped into -180..180. For
						// example, aim yaw 350 and look yaw 10 give Signed(-340) = 20, printed as
						// 20 right. Up is the aim's x minus the look's x, because x grows
						// downward.
						Vector3 look = Quaternion.LookRotation(part.position - aim.position).eulerAngles;
						float right = Signed(look.y - aim.eulerAngles.y), up = Signed(aim.eulerAngles.x - look.x);
						screen.Append(", " + part.name + " " + Format(Math.Abs(right)) + (right < 0 ? " left " : " right ") + Format(Math.Abs(up)) + (up < 0 ? " down" : " up"));
					}
				screen.Append("\n");
			}
			foreach (Vehiclemove car in Engine.Components<Vehiclemove>())
				if (car.gameObject.activeInHierarchy)
					screen.Append("Car " + car.name + " at " + Format(car.transform.position.x) + " " + Format(car.transform.position.z) + " heading " + Format(car.transform.eulerAngles.y) + (car.isMove ? "" : " stopped") + "\n");
		}
		// TrimEnd drops the newline after the last section.
		return screen.ToString().TrimEnd();
	}

	static bool Visible(GameObject obj)
	{
		Image image = obj.GetComponent<Image>();
		// An object without an Image counts as visible; if it has one, the Image's enabled flag
		// decides.
		return !image || image.enabled;
	}

	static string Describe(GameObject obj)
	{
		Animator animator = obj.GetComponent<Animator>();
		Image image = obj.GetComponent<Image>();
		// The Animator state, the sprite name and a fill below 1 are each added only when present,
		// so a fill of exactly 1 prints nothing.
		return obj.name + (animator && animator.State.Length > 0 ? " " + animator.State : "") + (image && image.sprite ? " " + image.sprite.name : "")
			+ (image && image.fillAmount < 1 ? " " + Format(image.fillAmount) : "");
	}

	/// <summary>
	/// Wraps any angle into -180..180, with 180 giving -180. Adding 540 keeps the operand positive,
	/// because C#'s remainder keeps the dividend's sign. For example, 270 gives 810 % 360 - 180 =
	/// -90, and -30 gives 510 % 360 - 180 = -30.
	/// </summary>
	static float Signed(float degrees) { return ((degrees % 360) + 540) % 360 - 180; }

	/// <summary>
	/// Rounds to two decimals, to even at midpoints. Adding 0.0 turns a rounded -0 into +0, so a
	/// tiny negative value prints as 0 rather than -0.
	/// </summary>
	static string Format(float value) { return (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture); }

	// Scene-building helpers, as the Unity editor's hierarchy would hold them.
	static void Begin()
	{
		// Every scene builder calls this first, so controls, views, covers and presses from the
		// previous scene are dropped and no touch stays down across a load.
		Controls.Clear();
		Views.Clear();
		Covers.Clear();
		Held.Clear();
		Input.Touches.Clear();
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		// The parent is set before SetActive, so an object under an inactive parent stays inactive
		// in the hierarchy even when it is made active.
		if (parent != null) obj.transform.parent = parent.transform;
		obj.SetActive(active);
		return obj;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z, float heading = 0)
	{
		GameObject obj = Make(name, parent);
		// Position is local to the parent, but heading is set as a world rotation, and only yaw is
		// given.
		obj.transform.localPosition = new Vector3(x, y, z);
		obj.transform.eulerAngles = new Vector3(0, heading, 0);
		return obj;
	}

	static GameObject View(string name, GameObject parent = null, bool active = true, Func<bool> seen = null)
	{
		GameObject obj = Make(name, parent, active);
		Views.Add((obj, seen));
		return obj;
	}

	static GameObject Cover(GameObject page)
	{
		Covers.Add(page);
		return page;
	}

	static Image Picture(string name, GameObject parent, bool shown = true)
	{
		Image image = View(name, parent).AddComponent<Image>();
		// When shown is false, the object stays active but its Image is off, so Show skips it
		// until a script enables the Image.
		image.enabled = shown;
		return image;
	}

	static Text Label(string name, GameObject parent, string words = "")
	{
		// Labels are not added to Views. Show prints every enabled Text on an active object
		// anyway.
		Text text = Make(name, parent).AddComponent<Text>();
		text.text = words;
		return text;
	}

	static Image Button(string name, GameObject parent, params Action[] clicks)
	{
		Image image = Make(name, parent).AddComponent<Image>();
		// Up runs the click actions in the order given. A second control with the same name
		// replaces the first in Controls.
		Controls[name] = new Control { Image = image, Up = () => { foreach (Action click in clicks) click(); } };
		return image;
	}

	static Image Trigger(string name, GameObject parent, Action down, Action up)
	{
		// The up action becomes the button's only click, and Down is attached afterwards.
		Image image = Button(name, parent, up);
		Controls[name].Down = down;
		return image;
	}

	static Slider Sliding(string name, GameObject parent, float value, params Action[] changes)
	{
		Image image = Button(name, parent, changes);
		// The slider sits on the button's own object, and its change actions are the control's Up.
		// Setting the start value directly runs no change action while the scene is built.
		Controls[name].Slider = image.gameObject.AddComponent<Slider>();
		Controls[name].Slider.value = value;
		return Controls[name].Slider;
	}

	static AudioSource Sound(string name, GameObject parent, bool loop)
	{
		AudioSource source = Make(name, parent).AddComponent<AudioSource>();
		// Each clip takes the source's name, which is also what Show prints for a playing source.
		source.clip = new AudioClip(name);
		source.loop = loop;
		return source;
	}

	/// <summary>
	/// ToArray calls make once for each index from 0 to count-1, in order, so everything is built
	/// at once.
	/// </summary>
	static T[] Many<T>(int count, Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToArray(); }
}
