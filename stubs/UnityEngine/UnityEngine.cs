// Stand-in for the Unity engine (UnityEngine): Unity's own names, only the members that the game, the stubs and the player call.
// Objects, components and the plain services; the frame and the physics are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public Transform transform { get; private set; }

		public GameObject (string name = "GameObject", params Type[] components)
		{
			this.name = name;
			transform = (Transform)Add (components.Contains (typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in components.Where (t => t != typeof(RectTransform)))
				Add (type);
			Engine.objects.Add (this);
		}

		Component Add (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T)Add (typeof(T)); }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return GetComponentsInChildren<T> (includeInactive).FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> (includeInactive))).ToArray ();
		}

		/// <summary>
		/// Only stores the flag; Unity also runs OnEnable or OnDisable on the object's scripts when
		/// its active state changes.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path with '/' between parent
		/// and child names.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine (IEnumerator routine) { Engine.StartRoutine (this, routine, null, 0, 0); return new Coroutine (); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.StartRoutine (this, null, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { Engine.routines.RemoveAll (r => r.owner == this && r.method == methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Euler (-parent.rotation.eulerAngles) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Euler (value.eulerAngles - parent.rotation.eulerAngles); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2 (d.y, (float)Math.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler (pitch, yaw, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	// Holds Euler angles: x (pitch) then y (yaw) turn a vector; roll is not used by the game.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
		public static Quaternion Euler (float x, float y, float z) { return Euler (new Vector3 (x, y, z)); }
		/// <summary>
		/// Adds Euler angles, unlike Unity, which composes the two rotations; the results agree
		/// when both turn about the same axis.
		/// </summary>
		public static Quaternion operator * (Quaternion a, Quaternion b) { return Euler (a.eulerAngles + b.eulerAngles); }

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			double pitch = q.eulerAngles.x * Mathf.Deg2Rad, yaw = q.eulerAngles.y * Mathf.Deg2Rad;
			double y = v.y * Math.Cos (pitch) - v.z * Math.Sin (pitch), z = v.y * Math.Sin (pitch) + v.z * Math.Cos (pitch);
			return new Vector3 ((float)(v.x * Math.Cos (yaw) + z * Math.Sin (yaw)), (float)y, (float)(z * Math.Cos (yaw) - v.x * Math.Sin (yaw)));
		}
	}

	public struct Color
	{
		/// <summary>
		/// Gives the default all-zero Color, where Unity's green is (0, 1, 0, 1).
		/// </summary>
		public static Color green { get { return new Color (); } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI, Infinity = float.PositiveInfinity;
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }

		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp (a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.keys.Contains (key); }
		/// <summary>
		/// Same as GetKey here: true on every frame the key is held, where Unity's GetKeyDown is
		/// true only on the frame it goes down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
		public static float GetAxis (string axisName) { return Engine.axes.TryGetValue (axisName, out float value) ? value : 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) { return prefs.TryGetValue (key, out object value) ? (int)value : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object value) ? (string)value : ""; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		/// <summary>
		/// Does nothing, and the prefs live only in this dictionary for the process; Unity's Save
		/// writes them to disk.
		/// </summary>
		public static void Save () { }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Resources
	{
		// A blank placeholder named after the asset's path.
		public static T Load<T> (string path) where T : Object, new() { return new T { name = path }; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static NetworkReachability internetReachability;
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static void Quit () { Engine.quit = true; Debug.Log ("Application.Quit"); }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Ignores its type; in Unity, adding a script with this attribute also adds the required
		/// component.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
	public class MeshRenderer : Component { public Material material; }
	public class AudioListener : Behaviour { }
	public class CharacterController : Collider { }
	public class BoxCollider : Collider { }
	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>
		/// Sets the flag and plays no sound.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Starts as playing and changes only on Stop, where Unity reports whether a clip is
		/// actually running.
		/// </summary>
		public bool isPlaying = true;
		public void Stop () { isPlaying = false; }
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	// Keeps the parameters and IK goals that it is given.
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		T Get<T> (string name) { return parameters.TryGetValue (name, out object value) ? (T)value : default(T); }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		/// <summary>
		/// Stays true until set again, where Unity resets a trigger once a transition uses it.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = true; }
		public void SetLookAtWeight (float weight) { parameters ["LookAtWeight"] = weight; }
		public void SetLookAtPosition (Vector3 position) { parameters ["LookAtPosition"] = position; }
		public void SetIKPositionWeight (AvatarIKGoal goal, float value) { parameters [goal + "PositionWeight"] = value; }
		public void SetIKRotationWeight (AvatarIKGoal goal, float value) { parameters [goal + "RotationWeight"] = value; }
		public void SetIKPosition (AvatarIKGoal goal, Vector3 position) { parameters [goal + "Position"] = position; }
		public void SetIKRotation (AvatarIKGoal goal, Quaternion rotation) { parameters [goal + "Rotation"] = rotation; }
		public Vector3 GetIKPosition (AvatarIKGoal goal) { return Get<Vector3> (goal + "Position"); }
		public float GetIKPositionWeight (AvatarIKGoal goal) { return Get<float> (goal + "PositionWeight"); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	// On the ground plane: a circle around its object's x,z with diameter localScale.x.
	public class Collider : Component
	{
		public bool enabled = true;
		internal float radius { get { return transform.localScale.x / 2; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		internal Collision (Collider other) { gameObject = other.gameObject; }
	}
}
