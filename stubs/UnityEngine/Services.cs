// Stand-in for the Unity engine's static services (PlayerPrefs, Debug, Resources, Input, Time,
// Screen, GUI, Physics, Application, Ping, SystemInfo, iPhoneSettings); not Unity's code.
// Output goes to standard output, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>Integer settings kept in a plain text file of key=value lines.</summary>
	public sealed class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
		static string path;

		/// <summary>The stand-in's own: the file the values live in; setting it loads the file.</summary>
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (path == null || !File.Exists(path)) return;
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.LastIndexOf('=');
					int v;
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
				}
			}
		}

		/// <summary>The stand-in's own: every stored key and value.</summary>
		public static IEnumerable<KeyValuePair<string, int>> All { get { return values; } }

		public static int GetInt(string key)
		{
			int v;
			return values.TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public sealed class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>A blank placeholder of that name, outside the scene, with a sound and an emitter.</summary>
		public static Object Load(string path)
		{
			GameObject asset;
			if (!loaded.TryGetValue(path, out asset))
			{
				asset = new GameObject(path, false);
				asset.AddComponent<AudioSource>().Play();
				asset.AddComponent<ParticleEmitter>();
				loaded[path] = asset;
			}
			return asset;
		}
	}

	public sealed class Input
	{
		static bool mouseDown;
		static string key;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(string name) { return key == name; }

		/// <summary>The stand-in's own: mouse button 0 goes down at this screen point for the next frame.</summary>
		public static void PressMouse(Vector3 screenPoint)
		{
			mouseDown = true;
			mousePosition = screenPoint;
		}

		/// <summary>The stand-in's own: this key goes down for the next frame.</summary>
		public static void PressKey(string name) { key = name; }

		internal static void Clear()
		{
			mouseDown = false;
			key = null;
		}
	}

	public sealed class Time
	{
		/// <summary>The stand-in's own: the fixed length of a frame, in seconds.</summary>
		public const float frameStep = 1f / 60f;

		public static float timeScale = 1f;
		public static float deltaTime { get { return frameStep * timeScale; } }
		/// <summary>Game time since the scene started.</summary>
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public sealed class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public sealed class GUI
	{
		public static Color color = Color.white;
		/// <summary>Nothing is drawn.</summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public sealed class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Scene.ActiveColliders())
			{
				N.Vector3 min, max;
				c.Bounds(out min, out max);
				float d;
				if (Hit(ray.origin.N, ray.direction.N, min, max, out d) && d < best)
				{
					best = d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Hit(N.Vector3 o, N.Vector3 dir, N.Vector3 min, N.Vector3 max, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			float[] os = { o.X, o.Y, o.Z }, ds = { dir.X, dir.Y, dir.Z }, mins = { min.X, min.Y, min.Z }, maxs = { max.X, max.Y, max.Z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public sealed class Application
	{
		public static bool isEditor { get { return false; } }
		/// <summary>Writes the URL; no browser is opened.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quitting = true; }
		/// <summary>The stand-in's own: Quit was called; the start ends the session after this frame.</summary>
		public static bool quitting;
	}

	/// <summary>Sends nothing.</summary>
	public sealed class Ping
	{
		public Ping(string address) { }
	}

	public sealed class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public enum iPhoneGeneration { Unknown }

	public sealed class iPhoneSettings
	{
		public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
	}
}
