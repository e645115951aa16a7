// Stand-in for the Unity engine (UnityEngine), which can't be had here: only what the scripts in src/
// call, plus what the example and tests need to play the engine's part (create an object, add a
// component, parent it, begin an empty scene). No rendering, physics, audio device or rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies the object that holds the original, with its tag and a copy of each
		/// component, as "Name(Clone)" at the position, and returns the copy of the original.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// The copy has its own Transform, always the first component.
			foreach (Component component in source.components.Skip(1))
				copy.components.Add(component.CopyTo(copy));
			copy.transform.position = position;
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>Takes the object out of the scene at once.</summary>
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		/// <summary>A new object is in the scene; a prefab (inScene false) is not.</summary>
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				scene.Add(this);
		}

		public static void BeginScene()
		{
			scene.Clear();
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>A "/A/B/C" path from a root, or a bare name; active objects only.</summary>
		public static GameObject Find(string name)
		{
			if (!name.StartsWith("/"))
				return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
			Transform parent = null;
			GameObject found = null;
			foreach (string part in name.Substring(1).Split('/'))
			{
				found = scene.FirstOrDefault(go => go.name == part && go.transform.parent == parent && go.activeInHierarchy);
				if (found == null)
					return null;
				parent = found.transform;
			}
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, public or not, on each component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
			if (!received)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject holder)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = holder;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour { }

	/// <summary>Position only: position is the parent's position plus localPosition.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static readonly Color white = new Color(1, 1, 1, 1);
		public static readonly Color red = new Color(1, 0, 0, 1);
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		/// <summary>No audio device here: the clip is not heard.</summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class NavMeshAgent : Behaviour { }

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class HideInInspector : Attribute { }

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}
}
