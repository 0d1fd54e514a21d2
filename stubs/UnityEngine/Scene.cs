// Stand-in for the Unity engine's player loop: the scene's objects, loading a scene from the builder
// registered under its name, and running frames of 0.02 s with lifecycle calls, a plain Rigidbody2D
// motion (no gravity, no contacts), coroutines, Invoke and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool invoke;
			public int frame;
			public float resumeAt;
		}

		public static void Load(string sceneName)
		{
			Action builder = builders[sceneName];
			foreach (GameObject gobj in objects.ToArray())
				Remove(gobj);
			builder();
			WakeAll();
		}

		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			WakeAll();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabledNow && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			// FixedUpdate runs exactly once per frame here; Unity runs it as many times as its
			// fixed timestep fits into the elapsed time, possibly none.
			Each("FixedUpdate");
			foreach (Rigidbody2D body in objects.Where(g => g.activeSelf).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
			{
				Vector3 position = body.transform.position;
				body.transform.position = new Vector3(position.x + body.velocity.x * Time.deltaTime, position.y + body.velocity.y * Time.deltaTime, position.z);
			}
			Each("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frameCount && Time.time >= routine.resumeAt && routines.Contains(routine))
					Step(routine);
			foreach (KeyValuePair<GameObject, float> due in doomed.ToArray())
				if (Time.time >= due.Value)
				{
					doomed.Remove(due);
					Remove(due.Key);
				}
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabledNow).ToArray();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabledNow)
					Call(behaviour, method, null);
		}

		static void WakeAll()
		{
			foreach (GameObject gobj in objects.ToArray())
				if (gobj.activeSelf)
					Wake(gobj);
		}

		internal static void Wake(GameObject gobj)
		{
			foreach (MonoBehaviour behaviour in gobj.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!gobj.activeSelf || gobj.destroyed)
					return;
				if (!behaviour.awake)
				{
					behaviour.awake = true;
					Call(behaviour, "Awake", null);
				}
				if (!behaviour.enabledNow && gobj.activeSelf)
				{
					behaviour.enabledNow = true;
					Call(behaviour, "OnEnable", null);
				}
			}
		}

		internal static void Disable(MonoBehaviour behaviour)
		{
			behaviour.enabledNow = false;
			routines.RemoveAll(r => r.owner == behaviour && !r.invoke);
			Call(behaviour, "OnDisable", null);
		}

		internal static void Remove(GameObject gobj)
		{
			if (gobj.destroyed)
				return;
			gobj.destroyed = true;
			objects.Remove(gobj);
			foreach (MonoBehaviour behaviour in gobj.components.OfType<MonoBehaviour>())
			{
				if (behaviour.enabledNow)
					Disable(behaviour);
				if (behaviour.awake)
					Call(behaviour, "OnDestroy", null);
				routines.RemoveAll(r => r.owner == behaviour);
			}
		}

		internal static void DestroyLater(GameObject gobj, float seconds)
		{
			doomed.Add(new KeyValuePair<GameObject, float>(gobj, Time.time + seconds));
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body, bool invoke)
		{
			Routine routine = new Routine { owner = owner, body = body, invoke = invoke };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}

		/// <summary>
		/// Calls the method of that name, at any visibility, with value where it takes one; false
		/// when the behaviour has none.
		/// </summary>
		internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}
	}
}
