// Stand-in for the Unity engine: what the game and the example call, in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static GameObject Instantiate(GameObject original)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new();
			copy.transform.parent = null;
			foreach (Transform child in original.transform)
				Instantiate(child.gameObject).transform.SetParent(copy.transform);
			return copy;
		}

		/// <summary>
		/// Destroy only deactivates a GameObject here and ignores components, whereas Unity removes
		/// the object itself.
		/// </summary>
		public static void Destroy(Object obj) => (obj as GameObject)?.SetActive(false);
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject() { transform = AddComponent<Transform>(); }

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This stub also searches inactive children, unlike Unity, which by default returns
		/// components only from active GameObjects.
		/// </summary>
		public T GetComponentInChildren<T>() => Tree().OfType<T>().FirstOrDefault();
		IEnumerable<Component> Tree() => components.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		// Private methods too, as Unity does.
		public void SendMessage(string name, object value = null)
		{
			foreach (var component in components)
			{
				// A name that no component handles is silently skipped here, whereas Unity's
				// SendMessage logs an error by default.
				var method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component, IEnumerable
	{
		public Transform parent;
		internal List<Transform> children = new();

		/// <summary>
		/// The old parent keeps this transform in its child list here, unlike Unity, which moves
		/// it.
		/// </summary>
		public void SetParent(Transform newParent) => (parent = newParent).children.Add(this);

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class Collider : Component { public Bounds bounds; }
	public struct Bounds { public Vector3 min, max; }

	public struct Vector3 { public float x, y, z; }

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static string identifier = "com.example.parking";
		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;

		// Each check is a frame of loading; the fourth activates the scene.
		public bool isDone
		{
			get
			{
				if (progress < 1 && (progress += 0.25f) == 1)
					SceneManagement.SceneManager.active = scene;
				return progress == 1;
			}
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		internal static string active = "Menu";
		public static Scene GetActiveScene() => new Scene { name = active };
		public static AsyncOperation LoadSceneAsync(string sceneName) => new AsyncOperation { scene = sceneName };
	}
}

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour { public float value; }
	public class Button : MonoBehaviour { public bool interactable = true; }
	public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string eventName) => Console.WriteLine("Event " + eventName);
	}
}

namespace UnityEngine.Rendering { }
namespace UnityEngine.Events { }
