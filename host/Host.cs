// The start: plays the game's scenes on the engine stand-in, doing Unity's part, from typed
// commands read one a line (README lists them).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Runs before Main touches anything, so Engine.scenes holds every builder before the first
	/// Load; without it Load("splash") would print the build-settings error and leave the scene
	/// empty.
	/// </summary>
	static Host()
	{
		Scenes.Register();
	}

	public static void Main()
	{
		Engine.Load("splash");
		string line;
		// Reads until end of input, when ReadLine gives null, and echoes each line first so the
		// transcript shows every command above its output.
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Do(line);
		}
	}

	public static void Do(string line)
	{
		// RemoveEmptyEntries keeps doubled spaces from making empty words; a blank line gives no
		// words and is skipped.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// A missing word, such as "hold Acelerador" without seconds, throws
		// IndexOutOfRangeException on words[2] and prints the README hint; a bad number, an enum
		// name or an object name that Find cannot match prints its message; any other exception is
		// not caught here and ends Main.
		try
		{
			switch (words[0])
			{
				// Durations become whole frames of Engine.step (0.02 s): "wait 1" runs 50 frames.
				case "wait": Engine.Run(Number(words[1])); break;
				case "click": Press(words[1], 0); break;
				case "hold": Press(words[1], Number(words[2])); break;
				case "key": Key(Enum.Parse<KeyCode>(words[1], true), Number(words[2])); break;
				case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1], true); break;
				case "touch": Finger(Point(words[1]), Number(words[2])); break;
				case "hit": Send(words[1], "OnCollisionEnter", new Collision { collider = Collider(words[2]) }); break;
				case "stay": Send(words[1], "OnTriggerStay", Collider(words[2])); break;
				case "exit": Send(words[1], "OnTriggerExit", Collider(words[2])); break;
				// "set Truck CamionManejo.Field value" splits the second word at '.' into the
				// component's class name and its field name.
				case "set": Set(Find(words[1]), words[2].Split('.'), words[3]); break;
				// The remaining words are joined again, so a button label containing spaces still
				// matches.
				case "rate": if (!RateMe.press(string.Join(" ", words.Skip(1)))) Console.WriteLine("The rate dialog shows no such button"); break;
				case "load": Engine.Load(words[1]); break;
				case "show": if (words.Length > 1) Show(Find(words[1])); else Show(); break;
				default: Console.WriteLine("Unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Console.WriteLine(e is IndexOutOfRangeException ? "Missing a value: see README" : e.Message);
		}
	}

	public static GameObject Find(string name)
	{
		// Matches the first object of that name, inactive ones included; no match throws
		// ArgumentException, which Do prints.
		return Engine.scene.Find(o => o.name == name) ?? throw new ArgumentException("No object named " + name);
	}

	// An object's name stands for the centre of its GUITexture; x,y for screen pixels.
	static Vector2 Point(string target)
	{
		// "640,360" gives two parts and is read as pixels; anything else is an object name. A
		// pixelInset of (1150, 20, 100, 200) gives the point (1200, 120).
		string[] xy = target.Split(',');
		if (xy.Length == 2) return new Vector2(Number(xy[0]), Number(xy[1]));
		GUITexture texture = Find(target).GetComponent<GUITexture>() ?? throw new ArgumentException(target + " has no GUITexture");
		Rect r = texture.pixelInset;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static float Number(string text)
	{
		return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	static void Press(string target, float seconds)
	{
		Input.mousePosition = Point(target);
		Input.mouseButtons[0] = true;
		// Math.Max makes a plain click (0 seconds) still last one frame, the one in which
		// GetMouseButtonDown is true; the extra Step after release lets scripts see the button go
		// up.
		Engine.Run(Math.Max(seconds, Engine.step));
		Input.mouseButtons[0] = false;
		Engine.Step();
	}

	static void Key(KeyCode key, float seconds)
	{
		// The key stays in the set for the rounded frame count, so a time that rounds to no frames
		// is never seen by any script.
		Input.keys.Add(key);
		Engine.Run(seconds);
		Input.keys.Remove(key);
	}

	static void Finger(Vector2 position, float seconds)
	{
		// Began for one frame, Stationary for the given time, Ended for one frame, then no
		// touches; the phase is changed on the array element itself, which works only because it
		// is a variable in place, not a copy of the struct.
		Input.touches = new[] { new Touch { position = position, phase = TouchPhase.Began } };
		Engine.Step();
		Input.touches[0].phase = TouchPhase.Stationary;
		Engine.Run(seconds);
		Input.touches[0].phase = TouchPhase.Ended;
		Engine.Step();
		Input.touches = new Touch[0];
	}

	// The other object's collider, else a bare collider of that name, gone after this frame.
	static Collider Collider(string name)
	{
		GameObject other = Engine.scene.Find(o => o.name == name);
		if (other == null) Object.Destroy(other = new GameObject(name));
		return other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
	}

	static void Send(string name, string message, object argument)
	{
		// ToList takes a snapshot, so a script that adds or removes components while handling the
		// message cannot break the loop; Engine.Send does not check enabled, so disabled scripts
		// get the message too.
		foreach (MonoBehaviour script in Find(name).components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, message, argument);
	}

	static void Set(GameObject target, string[] member, string value)
	{
		// GetComponent(string) matches the exact class name, not a base class.
		Component component = target.GetComponent(member[0]) ?? throw new ArgumentException(target.name + " has no " + member[0]);
		FieldInfo field = component.GetType().GetField(member[1]) ?? throw new ArgumentException(member[0] + " has no field " + member[1]);
		object parsed;
		// Vector3 fields take "x,y,z"; enums take a name in any case; anything else goes through
		// Convert.ChangeType, so "30" fits a float field and "true" a bool; properties are not
		// reached, only fields.
		if (field.FieldType == typeof(Vector3))
		{
			float[] c = value.Split(',').Select(Number).ToArray();
			parsed = new Vector3(c[0], c[1], c[2]);
		}
		else if (field.FieldType.IsEnum) parsed = Enum.Parse(field.FieldType, value, true);
		else parsed = Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture);
		field.SetValue(component, parsed);
	}

	// The screen: each visible text and texture, and what OnGUI drew.
	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName);
		foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy))
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			if (text != null && text.enabled) Console.WriteLine("  " + o.name + ": \"" + text.text + "\"");
			if (texture != null && texture.enabled) Console.WriteLine("  " + o.name + ": " + Format(texture.texture) + " at " + texture.pixelInset);
		}
		// GUI.drawn holds just the last frame's drawing, because Step clears it before
		// broadcasting OnGUI.
		foreach (var drawn in GUI.drawn) Console.WriteLine("  OnGUI drew " + Format(drawn.texture) + " at " + drawn.rect + FormattableString.Invariant($", turned {drawn.angle:0.#} degrees"));
	}

	// An object's components with their public values.
	static void Show(GameObject target)
	{
		Console.WriteLine(target.name + (target.activeInHierarchy ? "" : " (inactive)"));
		foreach (Component c in target.components)
		{
			// DeclaredOnly lists only fields the component's own class declares, leaving out
			// inherited ones such as enabled or gameObject.
			var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + Format(f.GetValue(c)))));
		}
	}

	static string Format(object value)
	{
		// Engine objects print by name, which keeps references short and stops recursion into
		// their fields; the string case must come before the IEnumerable case, or "abc" would
		// print as [a, b, c].
		if (value is Object o) return o.name;
		if (value is string s) return "\"" + s + "\"";
		if (value is IEnumerable items) return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
