// Stand-in for the Unity engine, not the engine: time, input, physics queries, saved settings,
// resources and levels. The host sets time and input; the scripts only read them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Space, Escape, C, M
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly bool[] mouseDown = new bool[3], mouseHeld = new bool[3];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> keysHeld = new HashSet<string>();
		public static float scrollWheel, mouseX;

		public static bool GetMouseButtonDown(int button)
		{
			return mouseDown[button];
		}

		public static bool GetMouseButton(int button)
		{
			return mouseHeld[button];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKey(string name)
		{
			return keysHeld.Contains(name);
		}

		public static float GetAxis(string axisName)
		{
			// An axis name not listed gives 0 in this stub. Unity throws for an axis that is not
			// set up.
			return axisName == "Mouse ScrollWheel" ? scrollWheel : axisName == "Mouse X" ? mouseX : 0;
		}
	}

	public static class Physics
	{
		// The nearest enabled box collider, on an active object of a layer in the mask, that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject o in Host.objects)
			{
				// Only box colliders can be hit in this stub. Unity tests every kind of collider.
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !o.activeInHierarchy || (layerMask & 1 << o.layer) == 0)
				{
					continue;
				}
				float distance = box.Hit(ray);
				if (distance >= 0 && distance <= nearest)
				{
					nearest = distance;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	// Saved to a file beside the program, which the next run reads back.
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "playerprefs.txt");
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] pair = line.Split('\t', 2);
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int i) ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();

		public static void Register(string path, params Object[] objects)
		{
			assets[path] = objects;
		}

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object[] found) ? found[0] : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return assets.TryGetValue(path, out Object[] found) ? found.OfType<T>().ToArray() : new T[0];
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type requiredComponent)
		{
		}
	}

	public sealed class ExecuteInEditMode : System.Attribute
	{
	}

	public sealed class RangeAttribute : System.Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}
