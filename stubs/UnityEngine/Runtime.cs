// Stand-in for Unity's Time, Input, Camera, Application, Debug and Resources (the members the scripts call).
// The host sets the language and the save folder; Quit and OpenURL print what they would do.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return Engine.deltaTime; } }

		public static float time { get { return (float)Engine.time; } }
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}

		public Vector2 position { get; }

		public TouchPhase phase { get; }
	}

	// Keys and touches the host pressed hold for the one frame after.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

		public static int touchCount { get { return Engine.touchesDown.Count; } }

		public static Touch[] touches { get { return Engine.touchesDown.ToArray(); } }
	}

	public class Camera : Behaviour
	{
		// A fixed screen of 1280 x 720 pixels that shows 2 world units from bottom to top.
		public const float ScreenWidth = 1280f, ScreenHeight = 720f, PixelsPerUnit = ScreenHeight / 2f;

		public static Camera main
		{
			get
			{
				GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
				return tagged.Length > 0 ? tagged[0].GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 camera = transform.position;
			return new Vector3(camera.x + (position.x - ScreenWidth / 2f) / PixelsPerUnit,
				camera.y + (position.y - ScreenHeight / 2f) / PixelsPerUnit, camera.z + position.z);
		}
	}

	public enum SystemLanguage
	{
		English,
		Korean
	}

	public static class Application
	{
		public static string version = "1.0";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = ".";

		public static void Quit() { Console.WriteLine("[Application] Quit: the game closes here"); }

		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Art and sound are blank placeholders: LoadAll gives those the host registered for a path,
	// Load gives one named after the path.
	public static class Resources
	{
		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Engine.assets.TryGetValue(path, out Object[] found) ? found.OfType<T>().ToArray() : new T[0];
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			if (!Engine.assets.TryGetValue(path, out Object[] found))
				Engine.assets[path] = found = new Object[] { new T { name = path } };
			return found[0] as T;
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}
}
