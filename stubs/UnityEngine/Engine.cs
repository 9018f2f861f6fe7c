// Stand-in for the Unity engine's player loop: the scene list and Frame(), which the player drives, and the ground-plane physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1 / 30f;
		public static List<Action> scenes = new List<Action> ();
		public static bool quit;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static int pendingLevel = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int frameCount;
		static double clock;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double due, repeat;
			public int frame;
		}

		public static void Frame ()
		{
			if (pendingLevel >= 0) {
				objects.Clear ();
				routines.Clear ();
				touching.Clear ();
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				scenes [Application.loadedLevel] ();
			}
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			Each ("Awake", b => !b.awoken && (b.awoken = true));
			Each ("Start", b => b.enabled && !b.started && (b.started = true));
			Each ("Update", b => b.enabled && b.started);
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.method == null && !routine.owner.gameObject.activeInHierarchy)
					routines.Remove (routine);
				else if (routine.frame < frameCount && clock + 1e-6 >= routine.due)
					Resume (routine);
			}
			Touch ();
			Each ("LateUpdate", b => b.enabled && b.started);
			Each ("OnAnimatorIK", b => b.enabled && b.GetComponent<Animator> () is Animator animator && animator.enabled);
		}

		static void Each (string message, Func<MonoBehaviour, bool> when)
		{
			foreach (GameObject o in objects.ToArray ())
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ())
					if (o.activeInHierarchy && when (behaviour))
						Send (behaviour, message);
		}

		// Calls a script's method by name, as Unity sends its messages; an exception is printed and the frame goes on.
		public static void Send (object target, string message, params object[] args)
		{
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters ().Length != args.Length)
				return;
			try {
				method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException, target.GetType ().Name + "." + message);
			}
		}

		static void Report (Exception e, string where)
		{
			Debug.Log (e.GetType ().Name + ": " + e.Message + " (" + where + ")");
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps, string method, float delay, float repeat)
		{
			Routine routine = new Routine { owner = owner, steps = steps, method = method, due = clock + delay, repeat = repeat, frame = frameCount };
			routines.Add (routine);
			if (steps != null)
				Resume (routine);
		}

		static void Resume (Routine routine)
		{
			routine.frame = frameCount;
			if (routine.method != null) {
				routine.due += routine.repeat;
				Send (routine.owner, routine.method);
				return;
			}
			try {
				if (routine.steps.MoveNext ()) {
					routine.due = clock + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
					return;
				}
			} catch (Exception e) {
				Report (e, routine.owner.GetType ().Name + " coroutine");
			}
			routines.Remove (routine);
		}

		internal static List<Collider> Colliders ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled).ToList ();
		}

		static bool Live (Collider c) { return c.enabled && c.gameObject.activeInHierarchy; }

		static void Touch ()
		{
			List<Collider> all = Colliders ();
			bool[] scripted = all.Select (c => c.gameObject.components.Any (b => b is MonoBehaviour)).ToArray ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					Vector3 d = a.transform.position - b.transform.position;
					if ((!scripted [i] && !scripted [j]) || d.x * d.x + d.z * d.z >= (a.radius + b.radius) * (a.radius + b.radius) || !Live (a) || !Live (b))
						continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						Enter (a, b);
						Enter (b, a);
					}
				}
			touching = now;
		}

		static void Enter (Collider self, Collider other)
		{
			foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
				// Each new overlap sends both OnTriggerEnter and OnCollisionEnter to both sides,
				// while Unity sends one or the other depending on whether a collider is a trigger.
				Send (behaviour, "OnTriggerEnter", other);
				Send (behaviour, "OnCollisionEnter", new Collision (other));
			}
		}
	}

	public static class Physics
	{
		// The nearest collider that the ray enters on the ground plane within maxDistance, skipping any that holds the ray's origin.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			float length = (float)Math.Sqrt (ray.direction.x * ray.direction.x + ray.direction.z * ray.direction.z);
			if (length == 0)
				return false;
			// Unlike Unity's Physics.Raycast, heights are ignored: each enabled collider on an
			// active object is a circle of its radius on the x-z plane, and a straight up or down
			// ray hits nothing.
			foreach (Collider c in Engine.Colliders ()) {
				float x = c.transform.position.x - ray.origin.x, z = c.transform.position.z - ray.origin.z;
				float along = (x * ray.direction.x + z * ray.direction.z) / length;
				float aside = x * x + z * z - along * along, r = c.radius;
				if (x * x + z * z <= r * r || aside > r * r)
					continue;
				float enter = along - (float)Math.Sqrt (r * r - aside);
				if (enter >= 0 && enter <= hitInfo.distance)
					hitInfo = new RaycastHit { transform = c.transform, distance = enter };
			}
			return hitInfo.transform != null;
		}
	}
}
