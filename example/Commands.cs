/*
 * Turns one typed line into what a player or script would do in the scene built by GameScene, then
 * advances the game through Host. Run splits the line with Words and looks up the second word as
 * an object, first in the scene's name table and then with GameObject.Find. It then dispatches on
 * the first word. Numbers are read with the invariant culture, so decimals use a dot. The send,
 * call and show commands use Value, Part and reflection to turn text into arguments, and Describe
 * to turn results back into text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's side: each typed command does what a player, a UI button or another script would
/// do, then the game runs a frame.
/// </summary>
public class Commands
{
	public readonly GameScene scene;

	public Commands(string folder)
	{
		// Building the scene resets Host to the save folder and runs a first frame, so Run can
		// take input as soon as the constructor returns.
		scene = new GameScene(folder);
	}

	// Runs one command; false once the player quits.
	public bool Run(string line)
	{
		List<string> words = Words(line);
		// A blank line yields no words and returns true, so it is ignored; quit returns false,
		// which ends the input loop.
		if (words.Count == 0 || words[0] == "quit")
		{
			return words.Count == 0;
		}
		// rest is everything after the command word with inner spacing kept. This lets press and
		// hold take key names with spaces and lets type take its text verbatim.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		GameObject go = null;
		// Scene names win over GameObject.Find. If neither matches, go stays null, and a command
		// that needs an object fails into the catch below.
		if (words.Count > 1 && !scene.objects.TryGetValue(words[1], out go))
		{
			go = GameObject.Find(words[1]);
		}
		try
		{
			// Without a main camera view is null, so aim and spawn end in the catch.
			Transform view = Camera.main != null ? Camera.main.transform : null;
			switch (words[0])
			{
				// The key is down for exactly one frame, then released before the common frame
				// below, so a press spans two frames.
				case "press": Input.Hold(rest); Host.Frame(); Input.Release(rest); break;
				case "hold": Input.Hold(rest); break;
				case "release": Input.Release(rest); break;
				// wait hands the parsed seconds to Host.Run and returns before the common frame.
				case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); return true;
				case "send":
					// With a fourth word the message carries one argument typed by Value, e.g.
					// send Door Open 1.5 passes the float 1.5.
					if (words.Count > 3) go.SendMessage(words[2], Value(words[3])); else go.SendMessage(words[2]);
					break;
				case "on": go.SetActiveRecursively(true); break;
				case "off": go.SetActiveRecursively(false); break;
				// Turns the main camera toward the world position of the object's BoxCollider
				// centre rather than its pivot.
				case "aim": view.rotation = Quaternion.LookRotation(go.transform.TransformPoint(go.GetComponent<BoxCollider>().center) - view.position); break;
				// spawn clones a prefab, looked up by its full name, at the camera's position and
				// rotation.
				case "spawn": UnityEngine.Object.Instantiate(scene.prefabs[rest], view.position, view.rotation); break;
				case "item":
					// The second word names the slot and the text after it names the item, e.g.
					// item LeftHand Fire Arrow gives the item Fire Arrow; the item name none
					// empties the slot.
					string item = rest.Substring(words[1].Length).Trim();
					scene["Inventory"].GetComponent<InvEquipment>().Replace((InvBaseItem.Slot)Enum.Parse(typeof(InvBaseItem.Slot), words[1]), item == "none" ? null : new InvGameItem(item));
					break;
				case "call": Call(go, words); break;
				case "move": go.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); break;
				case "select": UICamera.selectedObject = go; break;
				case "type":
					// The two-character escapes \n and \b become a newline and a backspace. Each
					// character is fed as inputString for its own frame, so typing five characters
					// runs five frames.
					foreach (char c in rest.Replace("\\n", "\n").Replace("\\b", "\b"))
					{
						Input.inputString = c.ToString();
						Host.Frame();
					}
					return true;
				case "touch": UICamera.Press(go, new Vector2(Number(words[2]), Number(words[3]))); break;
				case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
				case "controller": MOGACheck.MOGA_Detected = words[1] == "on"; break;
				// show only prints and runs no frame; an optional third word limits it to one
				// component type.
				case "show": Show(go, words.Count > 2 ? words[2] : null); return true;
				default: Console.WriteLine("Unknown command: " + line); return true;
			}
		}
		catch (Exception e)
		{
			// A bad number, a missing object or a throwing game method is printed and the session
			// continues; no frame runs for the failed command.
			Console.WriteLine("Cannot do \"" + line + "\": " + e.Message);
			return true;
		}
		// Each command that breaks out of the switch ends with one frame, so its effects are
		// processed before the next line is read.
		Host.Frame();
		return true;
	}

	// Words split at spaces; double quotes keep words together.
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		// After a split at quotes, every odd part is a quoted phrase. For send "Main Camera" Foo 3
		// the parts are "send ", "Main Camera" and " Foo 3", giving the words send, Main Camera,
		// Foo and 3. An unclosed quote keeps the rest of the line as one word.
		string[] parts = line.Trim().Split('"');
		for (int i = 0; i < parts.Length; i++)
		{
			if (i % 2 == 1)
			{
				words.Add(parts[i]);
			}
			else
			{
				words.AddRange(parts[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}
		return words;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static object Value(string word)
	{
		float number;
		bool flag;
		// Tries a float first, then a bool, then keeps the text. So 2.5 gives a float, True gives
		// a bool and Door stays a string; a number is never passed as an int.
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			return number;
		}
		return bool.TryParse(word, out flag) ? (object)flag : word;
	}

	static Component Part(GameObject go, string typeName)
	{
		// Matches the short class name without its namespace and returns the first match in
		// GetComponents order.
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c.GetType().Name == typeName)
			{
				return c;
			}
		}
		throw new ArgumentException("no " + typeName + " on " + go.name);
	}

	// Calls a public method of the component, reading the arguments by the parameters' types.
	static void Call(GameObject go, List<string> words)
	{
		// Expects: call object Component method args. The first public method from GetMethods with
		// that name and argument count is used, inherited and static ones included.
		Component part = Part(go, words[2]);
		foreach (MethodInfo method in part.GetType().GetMethods())
		{
			ParameterInfo[] parameters = method.GetParameters();
			if (method.Name != words[3] || parameters.Length != words.Count - 4)
			{
				continue;
			}
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				// Enum parameters take a member name; other types go through Convert.ChangeType,
				// so 3 for an int parameter becomes 3, and a type with no conversion from string
				// throws into Run's catch.
				args[i] = type.IsEnum ? Enum.Parse(type, words[i + 4]) : Convert.ChangeType(words[i + 4], type, CultureInfo.InvariantCulture);
			}
			object result = method.Invoke(part, args);
			// Void methods print nothing; any other result is printed through Describe.
			if (method.ReturnType != typeof(void))
			{
				Console.WriteLine(Describe(result));
			}
			return;
		}
		throw new ArgumentException("no method " + words[3] + " with " + (words.Count - 4) + " arguments");
	}

	// Prints whether the object is active and the public fields and properties of its components.
	static void Show(GameObject go, string typeName)
	{
		Console.WriteLine(go.name + (go == null ? " (destroyed)" : go.active ? " (active)" : " (inactive)") + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			Type type = c.GetType();
			if (typeName != null && type.Name != typeName)
			{
				continue;
			}
			Console.WriteLine("  " + type.Name);
			// Walks from the concrete type up to, but not including, Component. DeclaredOnly
			// limits each level to its own members, so Behaviour's enabled is listed once, at the
			// Behaviour level.
			for (; type != typeof(Component); type = type.BaseType)
			{
				foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					FieldInfo field = member as FieldInfo;
					PropertyInfo property = member as PropertyInfo;
					if (field != null)
					{
						Console.WriteLine("    " + field.Name + " = " + Describe(field.GetValue(c)));
					}
					else if (property != null && property.GetIndexParameters().Length == 0)
					{
						Console.WriteLine("    " + property.Name + " = " + Describe(property.GetValue(c, null)));
					}
				}
			}
		}
	}

	static string Describe(object value)
	{
		UnityEngine.Object obj = value as UnityEngine.Object;
		// A destroyed Unity object is not a C# null but compares equal to null through
		// UnityEngine.Object's == operator, so it also prints null.
		if (value == null || (obj != null && obj == null))
		{
			return "null";
		}
		if (obj != null)
		{
			return obj.name;
		}
		// Strings are excluded because they enumerate as chars; any other collection prints its
		// items recursively, as in [a, b].
		if (value is IEnumerable && !(value is string))
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
			{
				items.Add(Describe(item));
			}
			return "[" + string.Join(", ", items.ToArray()) + "]";
		}
		InvGameItem gameItem = value as InvGameItem;
		return gameItem != null ? gameItem.name + " (" + gameItem.uses + " uses)" : value.ToString();
	}
}
