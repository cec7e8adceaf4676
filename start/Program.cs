// The start program: it plays Unity's part and no more. It loads the Logo scene, runs frames on
// simulated time, and turns typed lines into what a player does; the game's log is printed as it
// comes. Lines:
//   key <Escape|A|S|W>              press a key for one frame
//   click <object> <method> [int]   call a UI handler of the named (or "A/B" path) active object
//   wait <seconds>                  let game time pass
//   focus <off|on>                  the app loses or regains focus
//   show                            print the scene, the open popups and every visible text
//   quit                            quit (also at the end of input)
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static int Main()
	{
		Console.WriteLine("Data folder: " + Engine.DataPath);
		SceneManager.LoadScene("Logo");
		Engine.Step();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line);
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) {
				break;
			}
		}
		Engine.Quit();
		return 0;
	}

	static bool Run(string[] words)
	{
		switch (words[0]) {
		case "key":
			Engine.PressKey(Enum.Parse<KeyCode>(words[1], true));
			Engine.Step();
			break;
		case "click":
			Click(words);
			Engine.Step();
			break;
		case "wait":
			Engine.Advance(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "focus":
			Engine.Focus(words[1] == "on");
			Engine.Step();
			break;
		case "show":
			Show();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("Lines: key <Escape|A|S|W> | click <object> <method> [int] | wait <seconds> | focus <off|on> | show | quit");
			break;
		}
		return true;
	}

	/// <summary>
	/// Calls the handler as a button's Inspector wiring would: a public method of one of the
	/// object's components, with an int argument where it takes one, or a left press where it takes
	/// pointer data.
	/// </summary>
	static void Click(string[] words)
	{
		GameObject target = words.Length > 2 ? GameObject.Find(words[1]) : null;
		foreach (Component c in target != null ? target.GetComponents<Component>() : new Component[0]) {
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == words[2] && !x.IsStatic && x.GetParameters().Length <= 1);
			if (m == null) {
				continue;
			}
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { p == typeof(PointerEventData) ? new PointerEventData { button = PointerEventData.InputButton.Left } : (object)int.Parse(words[3]) };
			}
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
			return;
		}
		Console.WriteLine("No active object with that handler: " + string.Join(" ", words.Skip(1)));
	}

	static void Show()
	{
		Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Popups: " + string.Join(", ", PopupManager.activePopups.Select(p => p.name)));
		foreach (GameObject go in Engine.Objects()) {
			Text text = go.activeInHierarchy ? go.GetComponents<Text>().FirstOrDefault() : null;
			if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) {
				Console.WriteLine("  " + Engine.PathOf(go.transform) + ": " + text.text.Replace("\n", " "));
			}
		}
	}
}
