// Stand-in for the iTween tweening plug-in, written from the game's calls; not iTween's code.
// Each tween is a component on the object it moves, so it runs on game time each frame, waits
// while the object is inactive and ends with the object. When it ends, the method named by
// "oncomplete" is called on the object's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeOutSine, easeInOutSine, easeOutCubic, linear }

	static readonly List<iTween> running = new List<iTween>();

	string kind, tweenName, oncomplete;
	bool local, orientToPath, begun, done;
	Hashtable args;
	EaseType ease = EaseType.linear;
	float time = -1f, speed, elapsed, lookahead;
	Vector3[] points;
	Vector3 shakeFrom, amount;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Keys: x, y, z (only the given axes move), path with movetopath, speed, easetype, name, oncomplete, orientToPath, lookahead, looktarget.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, -1f, false); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "move", Position(position), time, false); }
	/// <summary>MoveTo in local position.</summary>
	public static void MoveTo2(GameObject target, Vector3 position, float time) { Launch(target, "move", Position(position), time, true); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Position(scale), time, true); }
	/// <summary>Random offsets within amount that die out over the time, then back where it was.</summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, "shake", Position(amount), time, true); }

	/// <summary>Ends every tween of that name at once, without its oncomplete.</summary>
	public static void StopByName(string name)
	{
		foreach (iTween tween in running.ToArray())
		{
			if (tween == null) running.Remove(tween);
			else if (tween.tweenName == name) tween.End();
		}
	}

	static Hashtable Position(Vector3 v) { return Hash("x", v.x, "y", v.y, "z", v.z); }

	static float F(object value) { return Convert.ToSingle(value); }

	static void Launch(GameObject target, string kind, Hashtable given, float time, bool local)
	{
		Hashtable args = new Hashtable();
		foreach (DictionaryEntry e in given) args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		// A new tween of the same kind takes over from the one running on the object.
		foreach (iTween other in running.ToArray())
		{
			if (other == null) running.Remove(other);
			else if (other.gameObject == target && other.kind == kind) other.End();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = time;
		tween.local = local;
		tween.tweenName = args["name"] as string;
		tween.oncomplete = args["oncomplete"] as string;
		if (args.ContainsKey("easetype")) tween.ease = (EaseType)args["easetype"];
		if (args.ContainsKey("speed")) tween.speed = F(args["speed"]);
		if (args.ContainsKey("orienttopath")) tween.orientToPath = (bool)args["orienttopath"];
		if (args.ContainsKey("lookahead")) tween.lookahead = F(args["lookahead"]);
		running.Add(tween);
	}

	void End()
	{
		done = true;
		running.Remove(this);
		Destroy(this);
	}

	Vector3 Current
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>The start is taken when the tween first runs.</summary>
	void Begin()
	{
		begun = true;
		Vector3 from = Current;
		if (kind == "shake")
		{
			shakeFrom = from;
			amount = new Vector3(F(args["x"]), F(args["y"]), F(args["z"]));
			return;
		}
		List<Vector3> list = new List<Vector3>();
		if (args.ContainsKey("path"))
		{
			if (!args.ContainsKey("movetopath") || (bool)args["movetopath"]) list.Add(from);
			list.AddRange((Vector3[])args["path"]);
		}
		else
		{
			Vector3 to = from;
			if (args.ContainsKey("x")) to.x = F(args["x"]);
			if (args.ContainsKey("y")) to.y = F(args["y"]);
			if (args.ContainsKey("z")) to.z = F(args["z"]);
			list.Add(from);
			list.Add(to);
		}
		points = list.ToArray();
		if (time < 0f) time = speed > 0f ? Length(points.Length - 1) / speed : 0f;
	}

	static float Distance(Vector3 a, Vector3 b)
	{
		float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z;
		return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
	}

	float Length(int segments)
	{
		float length = 0f;
		for (int i = 0; i < segments; i++) length += Distance(points[i], points[i + 1]);
		return length;
	}

	/// <summary>The point at this share of the path's length.</summary>
	Vector3 At(float share)
	{
		float left = Math.Clamp(share, 0f, 1f) * Length(points.Length - 1);
		for (int i = 0; i + 1 < points.Length; i++)
		{
			float d = Distance(points[i], points[i + 1]);
			if (left <= d || i + 2 == points.Length)
			{
				float f = d > 0f ? Math.Min(left / d, 1f) : 1f;
				Vector3 a = points[i], b = points[i + 1];
				return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
			}
			left -= d;
		}
		return points[points.Length - 1];
	}

	float Eased(float t)
	{
		switch (ease)
		{
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			default: return t;
		}
	}

	void Update()
	{
		if (done) return;
		if (kind == null) { End(); return; }
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		if (kind == "shake")
		{
			float left = 1f - t;
			Current = new Vector3(shakeFrom.x + UnityEngine.Random.Range(-amount.x, amount.x) * left,
				shakeFrom.y + UnityEngine.Random.Range(-amount.y, amount.y) * left,
				shakeFrom.z + UnityEngine.Random.Range(-amount.z, amount.z) * left);
			if (t >= 1f) Current = shakeFrom;
		}
		else
		{
			float share = Eased(t);
			Vector3 position = At(share);
			Current = position;
			if (args.ContainsKey("looktarget")) transform.LookAt((Vector3)args["looktarget"]);
			else if (orientToPath && kind == "move") Face(position, share);
		}
		if (t < 1f) return;
		End();
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}

	/// <summary>Faces the way along the path, looking ahead by the lookahead share.</summary>
	void Face(Vector3 position, float share)
	{
		Vector3 ahead = At(share + Math.Max(lookahead, 0.01f));
		if (Distance(ahead, position) < 1e-4f)
		{
			Vector3 a = points[points.Length - 2], b = points[points.Length - 1];
			ahead = new Vector3(position.x + b.x - a.x, position.y + b.y - a.y, position.z + b.z - a.z);
		}
		transform.LookAt(ahead);
	}
}
