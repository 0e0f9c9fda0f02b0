// A plain stand-in for the Unity engine: only the members that src/ calls, plus SendMessage, a settable
// Time.deltaTime and Input.keyDown, with which the example does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		readonly List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) { this.name = name; AddComponent<Transform>(); }
		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours,
		/// which this stub never does.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Unity calls Awake and OnEnable on a behaviour added to an active object; this stub calls
		/// neither.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		// Calls the named method on every component that has one.
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
				c.GetType().GetMethod(methodName, Flags, Type.EmptyTypes)?.Invoke(c, null);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		// Runs the named coroutine to its first yield.
		public void StartCoroutine(string methodName)
		{
			// Unlike Unity, the coroutine is never resumed after its first yield.
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			((IEnumerator)method.Invoke(this, null)).MoveNext();
		}
	}

	public class Transform : Component { public Vector3 localPosition; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					var v = new Vector3(Next(), Next(), Next());
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
				}
			}
		}

		static float Next() { return (float)(random.NextDouble() * 2 - 1); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Settable here, while Unity's is read-only.
		/// </summary>
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out var value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class AudioListener { public static bool pause; }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Only records the name; unlike Unity, no scene is loaded.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// The key pressed this frame.
		public static KeyCode keyDown = KeyCode.None;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public class AnimationState { public string name; public float speed = 1f; }

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public void AddClip(string newName) { states.Add(new AnimationState { name = newName }); }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = new Color(1, 1, 1, 1); }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { }
}
