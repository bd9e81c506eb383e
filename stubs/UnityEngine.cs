// Stand-in for the Unity engine: only the members the scripts call, plus the few that the host
// (example/) needs to load scenes, run frames and hand on input. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => o is not null;
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene; the host empties it to load another.
		public static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		// As in Unity, inactive objects are not found.
		public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name => gameObject.name;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		// Running coroutines, stepped once a frame by the host; a scene load ends them.
		public static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		// Unity calls a script's messages (Awake, Start, Update), private or public, by name.
		public bool Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, null);
			return method != null;
		}

		// Runs to the first yield at once; StepCoroutines runs the rest one step a frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		public static void StepCoroutines() => coroutines.RemoveAll(routine => !routine.MoveNext());
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class AsyncOperation
	{
		public string sceneName;
		public float progress;
		public bool isDone;
	}

	public static class Application
	{
		public static string levelDue;
		public static bool quit;
		static AsyncOperation loading;

		public static void LoadLevel(string name) => levelDue = name;

		public static AsyncOperation LoadLevelAsync(string name) => loading = new AsyncOperation { sceneName = name };

		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quit = true;
		}

		// The host's end of a frame: an async load's progress rises by 0.3 a frame to 0.9, then it is
		// done and its scene is due.
		public static void EndFrame()
		{
			if (loading == null)
				return;
			if (loading.progress < 0.9f)
				loading.progress = Math.Min(loading.progress + 0.3f, 0.9f);
			else
			{
				loading.isDone = true;
				levelDue = loading.sceneName;
				loading = null;
			}
		}
	}

	// Kept in PlayerPrefs.txt in the working folder, so that they last from run to run.
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static string GetString(string key) => Read().GetValueOrDefault(key, "");

		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) => SetString(key, value.ToString());
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// The key the host presses for the current frame.
		public static KeyCode down;

		public static bool GetKey(KeyCode key) => key == down;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
