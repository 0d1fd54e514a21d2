// Stand-in for the Unity engine's components, values and services that the scripts call. No renderer,
// physics solver or audio output: each keeps the state that the scripts set and the host shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// This stays true until Stop, since the stub plays no clip; Unity's isPlaying turns false
		/// once a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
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

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGB({0:0.##}, {1:0.##}, {2:0.##})", r, g, b);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The key held and the mouse button pressed in this frame, both set by the host.
	/// </summary>
	public static class Input
	{
		public static string key;
		public static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKey(string name)
		{
			return key == name;
		}

		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 here, where Unity reports the actual screen size.
		/// </summary>
		public static readonly int width = 800;
		public static readonly int height = 480;
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// A fixed 0.02 s times timeScale, whereas Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }

		public static float time { get; internal set; }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static event Action quitting;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			if (quitting != null)
				quitting();
		}

		public static void LoadLevel(string name)
		{
			Scene.Load(name);
		}
	}

	/// <summary>
	/// Int values, kept as key=value lines in PlayerPrefs.txt in the working folder once saved.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> unsaved = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return unsaved.TryGetValue(key, out value) || Saved().TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Unsaved values live only in memory and are lost at exit unless Save is called, whereas
		/// Unity also writes them when the application quits.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			unsaved[key] = value;
		}

		public static void Save()
		{
			Dictionary<string, int> values = Saved();
			foreach (KeyValuePair<string, int> pair in unsaved)
				values[pair.Key] = pair.Value;
			unsaved.Clear();
			File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, int> Saved()
		{
			if (!File.Exists(FileName))
				return new Dictionary<string, int>();
			return File.ReadLines(FileName).Select(line => line.Split('=')).ToDictionary(part => part[0], part => int.Parse(part[1]));
		}
	}
}
