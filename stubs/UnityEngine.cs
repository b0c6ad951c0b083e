// A plain stand-in for the Unity engine, not Unity itself: only the members that src/, the start
// and the tests call, so the scripts build and run on .NET. Debug, Application and SceneManager
// print one line each to standard output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A destroyed GameObject is no longer active.
		public static void Destroy(Object obj)
		{
			(obj as GameObject)?.SetActive(false);
		}
	}

	public class GameObject : Object
	{
		private List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// How the host calls a script's own Awake, Start and the like, as the engine does.
		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class Transform : Component { }
	public class MonoBehaviour : Component { }
	public class Sprite : Object { }

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> store = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void DeleteAll() { store.Clear(); }
		// The store lives in memory for the run; there is nothing to write.
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Console.WriteLine("LoadScene " + sceneName); }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }
	public class Image : MonoBehaviour { public Sprite sprite; }
	public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;
		// Set by the host to the button the player clicks.
		public GameObject currentSelectedGameObject;
	}
}
