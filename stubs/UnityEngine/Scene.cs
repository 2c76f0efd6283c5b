// Stand-in for the Unity engine's player loop: the scene list, script messages, activation,
// Instantiate and Destroy, coroutines, frames, mouse picking and plain box physics; not Unity's
// code. Members marked "the stand-in's own" are there for the start that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>The stand-in's own: the scene and its player loop.</summary>
	public static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();
		static List<Action> later = new List<Action>();
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loaded;

		/// <summary>The stand-in's own: exceptions thrown by scripts so far (each is also printed).</summary>
		public static int exceptions { get; private set; }

		/// <summary>The stand-in's own: an empty scene, time 0, nothing pressed.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects = new List<GameObject>();
			coroutines = new List<Coroutine>();
			doomed = new List<KeyValuePair<float, Object>>();
			later = new List<Action>();
			touching = new HashSet<long>();
			loaded = false;
			exceptions = 0;
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			GUI.color = Color.white;
			Input.Clear();
			Social.Clear();
			Application.quitting = false;
		}

		/// <summary>The stand-in's own: loads the built scene: Awake, then OnEnable, on each script of each active object.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null) Activate(go);
			}
		}

		/// <summary>The stand-in's own: the object of that name, active or not.</summary>
		public static GameObject Named(string name)
		{
			GameObject inactive = null;
			foreach (GameObject go in objects)
			{
				if (go.name != name) continue;
				if (go.activeInHierarchy) return go;
				if (inactive == null) inactive = go;
			}
			return inactive;
		}

		// ---------------------------------------------------------------- messages

		static MethodInfo Method(Type type, string name, int args)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name, args), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (candidate.Name == name && candidate.GetParameters().Length == args) { m = candidate; break; }
				}
			}
			return methods[(type, name, args)] = m;
		}

		static void Report(MonoBehaviour target, Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			exceptions++;
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + " on " + target.gameObject.name + ")");
			Console.WriteLine(e.StackTrace);
		}

		/// <summary>Calls a method by name, private ones included; an IEnumerator result is handed back.</summary>
		internal static object Call(MonoBehaviour target, string name, object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (Exception e) { Report(target, e); return null; }
		}

		/// <summary>Sends a message to one script; a coroutine message is started as one.</summary>
		static void Message(MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = Method(target.GetType(), name, 1);
			object[] args = m != null && arg != null ? new object[] { arg } : Array.Empty<object>();
			if (args.Length == 0) m = Method(target.GetType(), name, 0);
			if (m == null) return;
			object result;
			try { result = m.Invoke(target, args); }
			catch (Exception e) { Report(target, e); return; }
			if (result is IEnumerator) StartCoroutine(target, (IEnumerator)result, null);
		}

		internal static void Send(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (!mb.destroyed && go.activeInHierarchy) Message(mb, name, arg);
			}
		}

		// ---------------------------------------------------------------- activation

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && loaded && c.gameObject.inScene && c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Message(mb, "Awake", null);
			}
			if (!mb.destroyed && mb.gameObject.activeInHierarchy) Message(mb, "OnEnable", null);
		}

		/// <summary>Awake (once) and OnEnable on the scripts of an object that became active, then of its children.</summary>
		static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (go.activeInHierarchy) Wake(mb);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		/// <summary>Coroutines end when their object stops being active.</summary>
		static void Deactivated(GameObject go)
		{
			// Coroutines are stopped but OnDisable is not sent, unlike Unity, which calls it on
			// each enabled script of an object that stops being active.
			foreach (Coroutine c in coroutines)
			{
				if (ReferenceEquals(c.owner.gameObject, go)) c.stopped = true;
			}
			foreach (Transform child in go.transform.children) Deactivated(child.gameObject);
		}

		internal static void SetActive(GameObject go, bool value, bool recursive)
		{
			bool was = go.activeInHierarchy;
			go.active = value;
			if (recursive) SetTree(go.transform, value);
			HierarchyChanged(go, was);
		}

		static void SetTree(Transform t, bool value)
		{
			foreach (Transform child in t.children)
			{
				child.gameObject.active = value;
				SetTree(child, value);
			}
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (!loaded || !go.inScene) return;
			bool now = go.activeInHierarchy;
			if (now && !wasActive) Activate(go);
			else if (!now && wasActive) Deactivated(go);
			else if (now) ActivateChildren(go.transform);
		}

		/// <summary>Children switched on under an object that stayed active.</summary>
		static void ActivateChildren(Transform t)
		{
			foreach (Transform child in t.children.ToArray())
			{
				GameObject go = child.gameObject;
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					// Only scripts never woken get Awake and OnEnable here; in Unity a script that
					// was woken before still gets OnEnable each time its object becomes active
					// again.
					if (go.activeInHierarchy && !mb.awoken) Wake(mb);
				}
				ActivateChildren(child);
			}
		}

		// ---------------------------------------------------------------- Instantiate and Destroy

		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			if (loaded && copy.activeInHierarchy) Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.parent = parent;
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Public fields of scripts (all fields of the engine's own components), with references inside the copied tree pointed at the copies.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour;
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public script fields are copied; Unity's Instantiate also copies
					// private fields marked [SerializeField] and gives the copy its own arrays and
					// lists, while here every field except a Material array keeps the same
					// reference.
					if (script && !f.IsPublic) continue;
					object value = f.GetValue(from);
					Object o = value as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) value = mapped;
					if (value is Material[]) value = ((Material[])value).Clone();
					f.SetValue(to, value);
				}
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if ((object)obj == null) return;
			doomed.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		static void DestroyNow(Object obj)
		{
			// No OnDestroy is sent, unlike Unity, which calls it on the scripts of a destroyed
			// object.
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c is MonoBehaviour) StopAll((MonoBehaviour)c);
				obj.destroyed = true;
				if (c != null) c.gameObject.components.Remove(c);
				return;
			}
			if (go.activeInHierarchy) Deactivated(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) found.Add(c);
				}
			}
			return found.ToArray();
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == owner && c.methodName == name) c.stopped = true;
			}
		}

		static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
			{
				if ((object)c.owner == owner) c.stopped = true;
			}
		}

		/// <summary>Runs a coroutine to its next yield; `yield return null` waits a frame, WaitForSeconds waits in game time.</summary>
		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(c.owner, e); more = false; }
			if (!more) { c.stopped = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = Time.frameCount + 1;
			c.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.stopped || Time.frameCount < c.resumeFrame || Time.time < c.resumeTime) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.stopped = true; continue; }
				Advance(c);
			}
			coroutines.RemoveAll(c => c.stopped);
		}

		/// <summary>Runs on the next frame, as an answer from a service would.</summary>
		internal static void Later(Action action) { later.Add(action); }

		// ---------------------------------------------------------------- the frame

		static List<MonoBehaviour> ActiveScripts()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.enabled) found.Add(mb);
				}
			}
			return found;
		}

		static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// <summary>
		/// The stand-in's own: one frame: Start for new scripts, answers due, mouse picking,
		/// physics, Update, coroutines, OnGUI, then the objects destroyed this frame go.
		/// </summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = ActiveScripts();
			foreach (MonoBehaviour mb in scripts)
			{
				if (!mb.started && Running(mb))
				{
					mb.started = true;
					Message(mb, "Start", null);
				}
			}
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action a in due) a();
			if (Input.GetMouseButtonDown(0)) MouseDown();
			// Physics runs once per frame with the frame's deltaTime, and the loop never sends
			// FixedUpdate, unlike Unity's fixed timestep.
			Physics3D();
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.started && Running(mb)) Message(mb, "Update", null);
			}
			// The loop never sends LateUpdate, unlike Unity, which calls it after Update.
			RunCoroutines();
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.started && Running(mb)) Message(mb, "OnGUI", null);
			}
			foreach (KeyValuePair<float, Object> d in doomed.ToArray())
			{
				if (d.Key <= Time.time)
				{
					doomed.Remove(d);
					DestroyNow(d.Value);
				}
			}
			Input.Clear();
		}

		/// <summary>OnMouseDown goes to the object the main camera's ray meets first.</summary>
		static void MouseDown()
		{
			GameObject cam = FindWithTag("MainCamera");
			if (cam == null || cam.camera == null) return;
			RaycastHit hit;
			if (Physics.Raycast(cam.camera.ScreenPointToRay(Input.mousePosition), out hit)) Send(hit.collider.gameObject, "OnMouseDown", null);
		}

		static GameObject FindWithTag(string tag)
		{
			GameObject[] found = GameObject.FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		// ---------------------------------------------------------------- physics

		internal static List<Collider> ActiveColliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col != null && !col.destroyed && col.enabled) found.Add(col);
				}
			}
			return found;
		}

		static long Key(Collider a, Collider b)
		{
			long x = Math.Min(a.id, b.id), y = Math.Max(a.id, b.id);
			return (x << 32) | y;
		}

		/// <summary>
		/// Bodies move by their velocity. Colliders that begin to overlap send OnTriggerEnter when one
		/// is a trigger and one has a Rigidbody, else OnCollisionEnter when one has a non-kinematic
		/// Rigidbody, to the scripts of both objects.
		/// </summary>
		static void Physics3D()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.activeInHierarchy ? go.rigidbody : null;
				if (body == null || body.isKinematic) continue;
				Vector3 v = body.velocity;
				if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				// Bodies move only by their velocity: no gravity is added and overlaps are not
				// pushed apart, unlike Unity's physics, so colliding bodies pass through each
				// other.
				go.transform.position = Vector3.From(go.transform.World + v.N * Time.deltaTime);
			}
			List<Collider> colliders = ActiveColliders();
			N.Vector3[] mins = new N.Vector3[colliders.Count], maxs = new N.Vector3[colliders.Count];
			for (int i = 0; i < colliders.Count; i++) colliders[i].Bounds(out mins[i], out maxs[i]);
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> began = new List<KeyValuePair<Collider, Collider>>();
			List<N.Vector3> points = new List<N.Vector3>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].gameObject == colliders[j].gameObject) continue;
					// Overlap is tested on the axis-aligned boxes from Bounds, not on the
					// colliders' shapes as in Unity, and boxes whose faces only touch count as
					// overlapping.
					N.Vector3 lo = N.Vector3.Max(mins[i], mins[j]), hi = N.Vector3.Min(maxs[i], maxs[j]);
					if (lo.X > hi.X || lo.Y > hi.Y || lo.Z > hi.Z) continue;
					long key = Key(colliders[i], colliders[j]);
					now.Add(key);
					// Pairs already touching are skipped, and no Stay or Exit message is ever
					// sent, unlike Unity, which sends OnTriggerStay, OnTriggerExit,
					// OnCollisionStay and OnCollisionExit.
					if (touching.Contains(key)) continue;
					began.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
					points.Add((lo + hi) / 2);
				}
			}
			touching = now;
			for (int i = 0; i < began.Count; i++)
			{
				Collider a = began[i].Key, b = began[i].Value;
				if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
				if (a.isTrigger || b.isTrigger)
				{
					if (ra == null && rb == null) continue;
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
				else if ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))
				{
					// One contact point, the centre of the boxes' overlap, is given; Unity reports
					// the points where the shapes touch.
					ContactPoint[] contact = { new ContactPoint { point = Vector3.From(points[i]) } };
					Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contact });
					Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contact });
				}
			}
		}
	}
}
