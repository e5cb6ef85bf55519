// The host program: does the Unity player's part for the game's scripts. It registers the three
// scenes, loads scene 0, runs one frame, then takes the player's commands from standard input, one
// a line, and runs one frame after each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed for an unknown command and for any command that throws, such as one with too few
	/// words or a name that matches no object.
	/// </summary>
	const string Usage = "commands: click NAME | key NAME | wait SECONDS | enter A B | exit A B | move NAME X Y Z"
		+ " | set NAME COMPONENT MEMBER VALUE | show NAME | gizmos | quit";

	public static void Main()
	{
		Start();
		string line;
		// Run does all the work inside the condition, so the loop ends at end of input or once Run
		// returns false.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.quitting = false;
		// Register must come first, as Load looks the scene up by index; the frame after it runs
		// the first Start methods before any command is read.
		Engine.Load(0);
		Engine.Frame();
	}

	// Runs one command and the frames after it; false once the game should end.
	public static bool Run(string line)
	{
		// Repeated spaces give no empty words; a blank line gives none at all and falls to the
		// default case, which still runs one frame.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "quit":
					return false;
				case "click":
					Click(Name(words, 0));
					break;
				case "key":
					// Frame clears keyDown at its end, so the key reads as pressed for exactly one
					// frame.
					Input.keyDown = Name(words, 0);
					break;
				case "wait":
					// At 50 frames a second, "wait 0.5" runs 25 frames, "wait 0.004" rounds 0.2
					// down to none, and a negative time also runs none.
					frames = (int)Math.Round(Number(words[1]) * 50);
					break;
				case "enter":
				case "exit":
					// Each name is a single word here, so an object with a space in its name can't
					// be touched this way.
					Engine.Touch(Find(words[1]), Find(words[2]), words[0] == "enter");
					break;
				case "move":
					// The last three words are coordinates and the rest is the name, so "move Car
					// Camera Rig 1 2 3" moves the object "Car Camera Rig".
					Find(Name(words, 3)).transform.position = new Vector3(Number(words[words.Length - 3]), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
					break;
				case "set":
					// The component, member and value are the last three words, so a value can't
					// hold a space.
					Set(Find(Name(words, 3)), words[words.Length - 3], words[words.Length - 2], words[words.Length - 1]);
					break;
				case "show":
					Show(Find(Name(words, 0)));
					break;
				case "gizmos":
					// The copy lets a gizmo method make objects; unlike a frame, this calls
					// scripts on inactive objects and disabled scripts too.
					foreach (GameObject o in Engine.objects.ToArray())
						foreach (Component c in o.components)
							Engine.Call(c, "OnDrawGizmos");
					break;
				default:
					Console.WriteLine(Usage);
					break;
			}
		}
		catch (Exception)
		{
			Console.WriteLine(Usage);
		}
		// Frames stop as soon as a script quits, and the false result then ends Main.
		for (int i = 0; i < frames && !Engine.quitting; i++)
			Engine.Frame();
		return !Engine.quitting;
	}

	// An object's name is the words between the command and its last few arguments.
	static string Name(string[] words, int arguments)
	{
		// At least one name word must follow the command: "move 1 2 3" throws, while "click
		// btnPlay" joins the one word from index 1.
		if (words.Length < 2 + arguments)
			throw new ArgumentException();
		return string.Join(" ", words, 1, words.Length - 1 - arguments);
	}

	static float Number(string word)
	{
		// Invariant culture, so '.' is the decimal point whatever the system locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The active object of that name, else an inactive one.
	public static GameObject Find(string name)
	{
		// Names repeat, as CamTarget and Circle do, so the first one made wins.
		return GameObject.Find(name) ?? Engine.objects.Find(o => o.name == name);
	}

	static void Click(string name)
	{
		// Only active objects are found, so buttons under the hidden Selection can't be clicked
		// until it is shown; Engine.Run reports a handler's exception and goes on.
		GameObject o = GameObject.Find(name);
		Button button = o == null ? null : o.GetComponent<Button>();
		if (button == null || !button.enabled)
			Console.WriteLine(name + " can't be clicked");
		else
			Engine.Run(button.onClick);
	}

	static void Set(GameObject o, string component, string member, string value)
	{
		// A component or member that isn't there throws, and Run answers with the usage line;
		// Convert.ChangeType parses only simple types, so a Vector3 can't be set this way.
		Component target = o.components.Find(c => c.GetType().Name == component);
		// Public fields are tried before public properties.
		FieldInfo field = target.GetType().GetField(member);
		if (field != null)
			field.SetValue(target, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		else
		{
			PropertyInfo property = target.GetType().GetProperty(member);
			property.SetValue(target, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
		}
	}

	static void Show(GameObject o)
	{
		// The state shown is activeInHierarchy, so a child of an inactive object prints as
		// inactive.
		Console.WriteLine(o.name + (o.activeInHierarchy ? " active " : " inactive ") + o.transform.position);
		foreach (Component c in o.components)
		{
			StringBuilder line = new StringBuilder("  " + c.GetType().Name);
			foreach (MemberInfo member in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Skips gameObject, transform, tag, name and the like, leaving each script's own
				// members and Behaviour's enabled; of the rest, only fields and unindexed
				// properties are printed.
				if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object))
					continue;
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				if (field != null)
					line.Append(" " + member.Name + "=" + Text(field.GetValue(c)));
				else if (property != null && property.GetIndexParameters().Length == 0)
					line.Append(" " + member.Name + "=" + Text(property.GetValue(c, null)));
			}
			Console.WriteLine(line);
		}
	}

	static string Text(object value)
	{
		if (value == null)
			return "null";
		// A string is enumerable too, so it is kept whole; a list of two transforms prints as
		// "[TruckSpawn1, TruckSpawn2]", since Object.ToString gives the name.
		if (!(value is IEnumerable) || value is string)
			return value.ToString();
		List<string> items = new List<string>();
		foreach (object item in (IEnumerable)value)
			items.Add(Text(item));
		return "[" + string.Join(", ", items.ToArray()) + "]";
	}
}
