/*
 * Turns one text command at a time into simulated input or direct UI changes, then moves the scene
 * forward in whole frames through Host.Frame. Run splits the line into words and sets fields on
 * Input, such as mouse position, buttons, keys, scroll or drag. It then calls Frames, which steps
 * the frames and lets that input go again. Show builds a text picture of the active scene from
 * Host.Objects. Show uses the same CanvasGroup walk that Clickable uses to decide whether a button
 * can be pressed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's commands, one a line, as a player would give them; frames run at 60 a second.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Frames turns seconds into a count of these fixed steps, so one second is always 60 calls to
	/// Host.Frame.
	/// </summary>
	private const float FrameTime = 1f / 60;

	public static string Run(string line)
	{
		// Runs of spaces give no empty words, so a blank or all-space line returns "" without
		// running a frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		// A missing word throws IndexOutOfRangeException, a bad number throws FormatException, and
		// an unknown key name throws ArgumentException. Each of these becomes the usage line
		// below.
		try
		{
			switch (words[0])
			{
				case "wait":
					Frames(Number(words[1]));
					break;
				case "click":
				case "rclick":
				case "hover":
					// The two numbers are x and z of a point on the y = 0 plane, projected through
					// the main camera to a screen position.
					Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), 0, Number(words[2])));
					if (words[0] != "hover")
					{
						// Index 0 is the left button and 1 the right; both are cleared after the
						// single frame that follows.
						int mouseButton = words[0] == "click" ? 0 : 1;
						Input.mouseDown[mouseButton] = true;
						Input.mouseHeld[mouseButton] = true;
					}
					Frames(0);
					break;
				case "press":
					// The key name is matched ignoring case, so "press escape" gives
					// KeyCode.Escape.
					Input.keysDown.Add(Enum.Parse<KeyCode>(words[1], true));
					Frames(0);
					break;
				case "hold":
					// Unlike press, the raw word is stored. It stays held for the given seconds
					// and is let go only when Frames ends.
					Input.keysHeld.Add(words[1]);
					Frames(Number(words[2]));
					break;
				case "scroll":
					Input.scrollWheel = Number(words[1]);
					Frames(0);
					break;
				case "drag":
					// Button 2 and mouseX stay set through every frame of the drag, not just the
					// first.
					Input.mouseHeld[2] = true;
					Input.mouseX = Number(words[1]);
					Frames(Number(words[2]));
					break;
				case "button":
					Button button = Find<Button>(words[1]);
					if (button == null || !Clickable(button))
					{
						return words[1] + " cannot be clicked\n";
					}
					// The listeners are invoked directly, so the mouse position plays no part in
					// pressing a button.
					button.onClick.Invoke();
					Frames(0);
					break;
				case "type":
					InputField field = Find<InputField>(words[1]);
					if (field == null)
					{
						return "no field " + words[1] + "\n";
					}
					// The text is every word after the field name, rejoined with single spaces. No
					// frame runs, so type and slide take effect during the frames of the next
					// command.
					field.text = string.Join(" ", words.Skip(2));
					break;
				case "slide":
					Slider slider = Find<Slider>(words[1]);
					if (slider == null)
					{
						return "no slider " + words[1] + "\n";
					}
					slider.value = Number(words[2]);
					break;
				case "show":
					return Show();
				default:
					return "unknown command " + words[0] + "\n";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			return "usage: " + words[0] + " needs other values (see the README)\n";
		}
		return "";
	}

	// What the screen would show.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		// Taken once, in Host.Objects order, so every section below sees the same set of objects.
		GameObject[] active = Host.Objects.Where(o => o.activeInHierarchy).ToArray();
		foreach (GameObject o in active.Where(Visible))
		{
			Text text = o.GetComponent<Text>();
			if (text != null && text.enabled && text.text != "")
			{
				screen.AppendLine(o.name + ": " + text.text);
			}
		}
		GameObject bar = active.FirstOrDefault(o => o.name == "HealthBar");
		if (bar != null)
		{
			Color c = bar.GetComponent<Image>().color;
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "HealthBar: width {0:0.00}, colour ({1:0.0}, {2:0.0}, {3:0.0})", bar.transform.localScale.x, c.r, c.g, c.b));
		}
		// Buttons are listed by Clickable alone, so a button under a group at alpha 0 can still
		// appear here.
		screen.AppendLine("buttons: " + string.Join(", ", active.Where(o => o.GetComponent<Button>() != null && Clickable(o.GetComponent<Button>())).Select(o => o.name)));
		foreach (GameObject o in active.Where(o => o.GetComponent<Collider>() != null))
		{
			screen.AppendLine(o.name + " " + o.transform.position);
		}
		// Drawn objects without a collider, counted by name; a fading quad gives its alpha.
		List<string> drawn = new List<string>();
		// Model children are left out, and only the first object of each name gives the alpha. For
		// example, three active Bubble objects at alpha 1 give "Bubble x3", and a FadeToBlack at
		// alpha 0.5 gives "FadeToBlack (alpha 0.50)".
		foreach (IGrouping<string, GameObject> group in active.Where(o => o.GetComponent<Renderer>() != null && o.GetComponent<Collider>() == null && o.name != "Model").GroupBy(o => o.name))
		{
			float alpha = group.First().renderer.material.color.a;
			if (alpha > 0)
			{
				drawn.Add(group.Key + (group.Count() > 1 ? " x" + group.Count() : "") + (alpha < 1 ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:0.00})", alpha) : ""));
			}
		}
		screen.AppendLine("drawn: " + string.Join(", ", drawn));
		screen.AppendLine("camera " + Camera.main.transform.position);
		return screen.ToString();
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// At least one frame; one-frame input is let go after the first, held input at the end.
	private static void Frames(float seconds)
	{
		// Seconds become frames at 60 a second, rounded: 0.5 gives 30 frames, and 0 or less gives
		// 1.
		int count = Math.Max(1, (int) Math.Round(seconds * 60));
		// Stops early once a frame sets Host.quit.
		for (int i = 0; i < count && !Host.quit; i++)
		{
			Host.Frame(FrameTime);
			// Clicks, key presses and scroll therefore last exactly one frame, even inside a long
			// wait.
			Input.mouseDown[0] = Input.mouseDown[1] = false;
			Input.mouseHeld[0] = Input.mouseHeld[1] = false;
			Input.keysDown.Clear();
			Input.scrollWheel = 0;
		}
		Input.keysHeld.Clear();
		Input.mouseHeld[2] = false;
		Input.mouseX = 0;
	}

	private static T Find<T>(string name) where T : Component
	{
		// Inactive objects, such as those under a Prefabs root, are never found.
		GameObject o = Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<T>() != null);
		return o == null ? null : o.GetComponent<T>();
	}

	// No CanvasGroup above it is at alpha 0.
	private static bool Visible(GameObject o)
	{
		// Only an alpha of exactly 0 hides the object; 0.01 still counts as visible.
		return !AnyGroupAbove(o.transform, group => group.alpha == 0);
	}

	private static bool Clickable(Button button)
	{
		return button.interactable && button.gameObject.activeInHierarchy && !AnyGroupAbove(button.transform, group => !group.interactable);
	}

	private static bool AnyGroupAbove(Transform t, Func<CanvasGroup, bool> test)
	{
		// The walk starts at the given transform itself and climbs parent by parent to the root.
		for (; t != null; t = t.parent)
		{
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group != null && test(group))
			{
				return true;
			}
		}
		return false;
	}
}
