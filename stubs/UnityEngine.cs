// Stand-in for the Unity engine: only the members the game calls, over an in-memory scene.
// No rendering, physics or sound; the example sends the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute {}

	public struct Vector2 { public float x, y; public Vector2(float x, float y){ this.x = x; this.y = y; } }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public float magnitude{ get{ return (float)Math.Sqrt(x*x + y*y + z*z); } }
		public static float Distance(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude;
		}
	}

	public struct Quaternion { public Vector3 eulerAngles; }

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI), Deg2Rad = (float)(Math.PI / 180);
		public static float Atan2(float y, float x){ return (float)Math.Atan2(y, x); }
		public static float Cos(float f){ return (float)Math.Cos(f); }
		public static float Sin(float f){ return (float)Math.Sin(f); }
	}

	public class GameObject
	{
		public static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag;
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(){
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		/// <summary>
		/// Only sets the flag, so Level.Send still reaches inactive objects; Unity sends them no
		/// Update.
		/// </summary>
		public void SetActive(bool value){ activeSelf = value; }
		public T AddComponent<T>() where T : Component, new(){
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Includes inactive objects and gives an empty array for any unknown tag; Unity returns
		/// only active ones and throws on an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag){
			return scene.Where(g => g.tag == tag).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag){ return scene.Find(g => g.tag == tag); }
		/// <summary>
		/// Reaches every component type and is silent when nothing matches; Unity reaches only
		/// MonoBehaviours and by default logs an error.
		/// </summary>
		public void SendMessage(string name, object value = null){
			foreach(var c in components.ToArray()){
				var m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null) m.Invoke(c, m.GetParameters().Length > 0 ? new[]{ value } : null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform{ get{ return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 eulerAngles{ get{ return rotation.eulerAngles; } }
	}

	public class RectTransform { public Vector2 anchoredPosition; }

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {}
	public class Collider : Component {}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class AudioSource : Behaviour { public bool mute, loop; }
	public static class AudioListener { public static float volume = 1; }
	public static class Time { public static float timeScale = 1; }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held only in memory for the process; Unity saves them to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0){
			return ints.ContainsKey(key) ? ints[key] : defaultValue;
		}
		public static void SetInt(string key, int value){ ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		// Unloads the current scene; whoever loads the level builds the next one.
		public static void LoadLevel(int index){
			GameObject.scene.Clear();
			loadedLevel = index;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {}
	public class Button : MonoBehaviour {}
	public class Toggle : MonoBehaviour { public bool isOn; }
	public class Image : MonoBehaviour { public RectTransform rectTransform = new RectTransform(); }
}
