// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// call, plus Engine, the frame loop that a host drives in Unity's place. There is no renderer,
// sound device or physics engine: gizmos and one-shot sounds are recorded for the host to read,
// and the ground for Physics.Raycast is each active object with a Collider, a horizontal plane.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		/// <summary>
		/// A new active GameObject named after the original; components are not copied.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		/// <summary>
		/// Enters the current scene, active.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		internal bool activeInHierarchy {
			get { return activeSelf && scene.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject root {
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy)
				Broadcast (wasActive ? "OnDisable" : "OnEnable");
		}

		// OnEnable or OnDisable for the enabled behaviours here and on the active children below.
		void Broadcast (string message)
		{
			foreach (Behaviour behaviour in components.OfType<Behaviour> ().ToList ())
				if (behaviour.enabled)
					behaviour.Send (message);
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Broadcast (message);
		}

		public T AddComponent<T> () where T : Component
		{
			T component = Activator.CreateInstance<T> ();
			component.gameObject = this;
			components.Add (component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null && activeInHierarchy)
				behaviour.Send ("OnEnable");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// This object's components first, then its descendants'; active objects only.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found)
		{
			if (!activeInHierarchy)
				return;
			found.AddRange (components.OfType<T> ());
			foreach (Transform child in transform.children)
				child.gameObject.Collect (found);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool wasEnabled = isEnabled;
				isEnabled = value;
				if (wasEnabled != value && gameObject.activeInHierarchy)
					Send (value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled {
			get { return isEnabled && gameObject.activeInHierarchy; }
		}

		// Calls the script's method of that name, public or not, as Unity sends its messages.
		internal void Send (string methodName)
		{
			for (Type type = GetType (); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		class Invocation
		{
			public string methodName;
			public double due;
			public float repeatRate;
		}

		readonly List<Invocation> invocations = new List<Invocation> ();

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invocations.Add (new Invocation { methodName = methodName, due = Engine.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			invocations.RemoveAll (i => i.methodName == methodName);
		}

		internal void RunInvocations ()
		{
			foreach (Invocation invocation in invocations.ToList ())
				while (invocation.due <= Engine.time && invocations.Contains (invocation)) {
					invocation.due += invocation.repeatRate;
					Send (invocation.methodName);
				}
		}
	}

	/// <summary>
	/// The frame loop, the stand-in's own: Unity has none for a host to call.
	/// </summary>
	public static class Engine
	{
		internal static double time;
		internal static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode> ();

		/// <summary>
		/// Input.GetKeyDown of this key is true during the next Step.
		/// </summary>
		public static void PressKey (KeyCode key)
		{
			pressedKeys.Add (key);
		}

		/// <summary>
		/// Runs the due InvokeRepeating calls, then Start where due and Update for every enabled
		/// behaviour on an active object.
		/// </summary>
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<Behaviour> behaviours = Behaviours ();
			foreach (MonoBehaviour behaviour in behaviours.OfType<MonoBehaviour> ())
				if (behaviour.gameObject.activeInHierarchy)
					behaviour.RunInvocations ();
			foreach (Behaviour behaviour in behaviours)
				if (behaviour.isActiveAndEnabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			foreach (Behaviour behaviour in behaviours)
				if (behaviour.isActiveAndEnabled)
					behaviour.Send ("Update");
			pressedKeys.Clear ();
		}

		static List<Behaviour> Behaviours ()
		{
			return GameObject.scene.SelectMany (g => g.components).OfType<Behaviour> ().ToList ();
		}

		/// <summary>
		/// Calls OnDrawGizmos as the editor does.
		/// </summary>
		public static void DrawGizmos ()
		{
			foreach (Behaviour behaviour in Behaviours ())
				if (behaviour.isActiveAndEnabled)
					behaviour.Send ("OnDrawGizmos");
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad leaves the scene; the host builds the next one.
		/// </summary>
		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			GameObject.scene.RemoveAll (g => !g.root.kept);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 up {
			get { return rotation * Vector3.up; }
		}

		public Transform parent {
			get { return parentTransform; }
		}

		public void SetParent (Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation * point;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		/// <summary>
		/// Degrees, turned as Unity does: z about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);
		}

		static Quaternion AngleAxis (float degrees, float x, float y, float z)
		{
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// v + w t + u x t, with u the vector part and t = 2 u x v.
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory; a missing key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.pressedKeys.Contains (key);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color (1, 0, 0, 1); }
		}

		public static Color yellow {
			get { return new Color (1, 0.92f, 0.016f, 1); }
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		/// <summary>
		/// The "_Color" property.
		/// </summary>
		public Color color {
			get { return GetColor ("_Color"); }
			set { SetColor ("_Color", value); }
		}

		public Color GetColor (string name)
		{
			Color value;
			colors.TryGetValue (name, out value);
			return value;
		}

		public void SetColor (string name, Color value)
		{
			colors [name] = value;
		}
	}

	public class MeshRenderer : Component
	{
		public Material material { get; set; } = new Material ();
	}

	public class Animation : Component
	{
		string playing;

		public void Play (string animation)
		{
			playing = animation;
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// No sound device here: the clips played are recorded, in order, and printed.
	/// </summary>
	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
			Console.WriteLine ("AudioSource plays " + clip?.name);
		}
	}

	/// <summary>
	/// No renderer here: each sphere is recorded for the host to read.
	/// </summary>
	public static class Gizmos
	{
		public static readonly List<(Vector3 center, float radius)> spheres = new List<(Vector3 center, float radius)> ();

		public static void DrawSphere (Vector3 center, float radius)
		{
			spheres.Add ((center, radius));
		}
	}

	/// <summary>
	/// Marks its object as ground for Physics.Raycast: a horizontal plane at the object's y.
	/// </summary>
	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest ground plane that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float length = (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			float nearest = float.PositiveInfinity;
			foreach (GameObject ground in GameObject.scene)
				if (direction.y != 0 && ground.activeInHierarchy && ground.GetComponent<Collider> () != null) {
					float along = (ground.transform.position.y - origin.y) / direction.y;
					if (along >= 0 && along * length <= maxDistance && along < nearest)
						nearest = along;
				}
			if (float.IsPositiveInfinity (nearest))
				return false;
			hitInfo.point = origin + direction * nearest;
			return true;
		}
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	/// <summary>
	/// Physics is not simulated: rpm and the ground contact are results that the host sets.
	/// </summary>
	public class WheelCollider : Component
	{
		public Vector3 center;
		public float radius, suspensionDistance, steerAngle, rpm;
		public WheelFrictionCurve forwardFriction;
		public WheelHit? groundHit;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = groundHit.GetValueOrDefault ();
			return groundHit.HasValue;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		public Color color { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; }
	}

	public class Image : Graphic
	{
	}
}
