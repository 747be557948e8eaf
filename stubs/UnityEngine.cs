// Stand-in for the Unity engine, not the engine: only the members that src/ calls, plus MonoBehaviour.RunFrame().
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
	}
}

namespace UnityEngine.UI
{
	public class CanvasScaler : Component
	{
		public Vector2 referenceResolution;
	}
}

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Empty in this stub, while Unity keeps the target alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Unity copies the original together with its components, but this stub makes an empty
		/// GameObject named original.name + "(Clone)" and ignores worldPositionStays.
		/// </summary>
		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			if(original == null)
				throw new ArgumentException("original is null");
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.parent = parent;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		private Transform m_Parent;
		private List<Transform> m_Children = new List<Transform>();

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				m_Parent?.m_Children.Remove(this);
				m_Parent = value;
				value?.m_Children.Add(this);
			}
		}

		public Transform GetChild(int index) => m_Children[index];

		public void SetAsFirstSibling()
		{
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Insert(0, this);
		}
	}

	public class GameObject : Object
	{
		private static List<GameObject> s_Live = new List<GameObject>();
		private List<Component> m_Components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			s_Live.Add(this);
		}

		public static GameObject Find(string name) => s_Live.Find(go => go.name == name);
		public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => m_Components.Find(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			m_Components.Add(component);
			if(component is MonoBehaviour behaviour)
			{
				MonoBehaviour.s_Behaviours.Add(behaviour);
				behaviour.Call("Awake");
			}
			return component;
		}
	}

	public class MonoBehaviour : Component
	{
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private bool m_Started;

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		/// Runs one frame: Start (first time), then Update; Time moves on one step
		public static void RunFrame()
		{
			foreach(MonoBehaviour behaviour in s_Behaviours.ToArray())
			{
				if(!behaviour.m_Started)
				{
					behaviour.m_Started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
			}
			Time.time += Time.deltaTime;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text => Encoding.UTF8.GetString(bytes);
	}

	public class AssetBundle : Object
	{
		private string m_Path;

		public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { m_Path = path } : null;

		public T LoadAsset<T>(string name) where T : Object
		{
			using(ZipArchive zip = ZipFile.OpenRead(m_Path))
			using(MemoryStream stream = new MemoryStream())
			{
				zip.GetEntry(name).Open().CopyTo(stream);
				return new TextAsset { bytes = stream.ToArray() } as T;
			}
		}
	}

	public static class Resources
	{
		/// Reads Resources/<path>.* beside the program: an empty GameObject, or a TextAsset of the file's bytes
		public static T Load<T>(string path) where T : Object
		{
			// In this stub, a GameObject request gives a new empty object that GameObject.Find can
			// reach, while Unity returns a prefab asset that is not placed in the scene.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			if(file == null)
				return null;
			if(typeof(T) == typeof(GameObject))
				return new GameObject(name) as T;
			return new TextAsset { bytes = File.ReadAllBytes(file) } as T;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public enum ScreenOrientation
	{
		Unknown, Portrait, Landscape
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static int sleepTimeout, width, height;
		public static float dpi = 480f;
		public static Resolution currentResolution = new Resolution { width = 1080, height = 2340 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static string persistentDataPath = Directory.GetCurrentDirectory();
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, while Unity saves PlayerPrefs to disk.
		/// </summary>
		private static Dictionary<string, string> s_Values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) => s_Values.TryGetValue(key, out string value) ? value : defaultValue;
		public static void SetString(string key, string value) => s_Values[key] = value;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Returns the machine name, unlike Unity's per-device identifier.
		/// </summary>
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step here, while Unity's deltaTime changes from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}
}
