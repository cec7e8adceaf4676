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
using UnityEngine;
using UnityEngine.SceneManagement;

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
			if (words.Length < 3 || !Engine.Click(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : 0)) {
				Console.WriteLine("No active object with that handler: " + string.Join(" ", words.Skip(1)));
			}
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

	static void Show()
	{
		Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Popups: " + string.Join(", ", PopupManager.activePopups.Select(p => p.name)));
		foreach (var text in Engine.VisibleTexts()) {
			Console.WriteLine("  " + text.Key + ": " + text.Value.Replace("\n", " "));
		}
	}
}
