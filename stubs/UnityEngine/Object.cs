// Stand-in for the Unity engine's objects: GameObject, its components and MonoBehaviour, as the
// scripts call them. Every GameObject made belongs to the scene (Scene.cs) until destroyed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj, float t = 0f)
		{
			// Only GameObjects can be destroyed here; a component throws InvalidCastException,
			// whereas Unity removes just that component.
			Scene.DestroyLater((GameObject)obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Scene.Remove((GameObject)obj);
		}

		/// <summary>
		/// Puts an active copy of the original, its components copied, in the scene at position.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Here the rotation is ignored, the copy starts active whatever state the original is
			// in, and its components are shallow clones sharing field references; Unity keeps the
			// original's active state.
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (destroyed)
				return;
			if (value)
				Scene.Wake(this);
			else
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabledNow))
					Scene.Disable(behaviour);
		}

		/// <summary>
		/// Calls methodName, with value where it takes one, on each MonoBehaviour of this object;
		/// false when none has it.
		/// </summary>
		public bool SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= Scene.Call(behaviour, methodName, value);
			return received;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.objects.Where(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, enabledNow, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Scene.Start(this, routine, false);
		}

		public void Invoke(string methodName, float time)
		{
			Scene.Start(this, Delay(methodName, time), true);
		}

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Scene.Call(this, methodName, null);
		}
	}
}
