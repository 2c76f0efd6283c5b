// The start's part of the engine: loads the scene, runs frames at the stand-in's fixed step and
// turns typed commands into the input of one frame.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game from typed text. Start resets the shared scene, the sign-in state and the prefs
/// file, then builds and loads the scene and runs one frame. Each Command call after that turns one
/// line into input followed by the frames it needs: click and key press their input and step one
/// frame, and wait steps as many frames as the seconds cover. Show and prefs only print state.
/// </summary>
public static class Session
{
	/// <summary>A fresh scene with its PlayerPrefs file; a seed makes the run repeatable.</summary>
	public static void Start(string prefsFile, int? seed)
	{
		// Resetting and clearing before loading keeps a new session from inheriting objects,
		// sign-in or granted permissions from an earlier one.
		Scene.Reset();
		Facebook.Clear();
		PlayerPrefs.FilePath = prefsFile;
		// The seed is set before Build and Load, so random draws made while building and running
		// repeat for the same seed.
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		Junction.Build();
		Scene.Load();
		// One frame runs at once, so the loaded scripts have stepped before the first command
		// arrives.
		Scene.Step();
	}

	public static void Wait(float seconds)
	{
		// Seconds become a whole number of frames by rounding, which goes to the even number on a
		// half. If frameStep were 0.02, wait 0.05 gives 2.5, which rounds to 2 frames. Zero or
		// negative seconds run no frame.
		for (int frames = (int)Math.Round(seconds / Time.frameStep); frames > 0; frames--) Scene.Step();
	}

	/// <summary>Runs one command; false when the session should end (quit, or the game called Application.Quit).</summary>
	public static bool Command(string line)
	{
		// The count of 2 splits only at the first space, so a name keeps its inner spaces: "click
		// Play Button" targets "Play Button".
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1].Trim() : null;
		float seconds;
		switch (words[0])
		{
			case "quit":
				return false;
			case "click":
				Click(arg);
				break;
			case "key":
				if (arg == null) { Console.WriteLine("key needs a key name"); break; }
				Input.PressKey(arg);
				Scene.Step();
				break;
			case "wait":
				if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Console.WriteLine("wait needs seconds");
				else Wait(seconds);
				break;
			case "show":
				Show(arg);
				break;
			case "answer":
				if (EtceteraAndroidManager.openButtons == null) Console.WriteLine("No alert is open");
				else if (!EtceteraAndroidManager.PressButton(arg)) Console.WriteLine("The alert has no button " + arg);
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + "=" + kv.Value);
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0] + " (click NAME, click, key K, wait SECONDS, show NAME, answer BUTTON, prefs, quit)");
				break;
		}
		// This is checked after every command, so an Application.Quit made during the frames just
		// run ends the session.
		return !Application.quitting;
	}

	/// <summary>Mouse button 0 down for one frame where a camera sees the object, or on an empty spot.</summary>
	static void Click(string name)
	{
		if (name == null)
		{
			// With no name, the press lands at the top centre of the screen, 2 pixels below its
			// top edge.
			Input.PressMouse(new Vector3(Screen.width / 2f, Screen.height - 2f, 0f));
			Scene.Step();
			return;
		}
		GameObject target = Scene.Named(name);
		if (target == null || !target.activeInHierarchy)
		{
			Console.WriteLine(target == null ? "No object named " + name : name + " is not active");
			return;
		}
		// A camera is used only if the object's position is in front of it (z > 0) and on screen,
		// and if its ray through that point hits this object's own collider first. A collider in
		// front, or one on a child, makes that camera be skipped.
		foreach (Camera cam in Camera.allCameras)
		{
			Vector3 p = cam.WorldToScreenPoint(target.transform.position);
			if (p.z <= 0f || p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height) continue;
			RaycastHit hit;
			if (!Physics.Raycast(cam.ScreenPointToRay(p), out hit) || hit.collider.gameObject != target) continue;
			Input.PressMouse(p);
			Scene.Step();
			return;
		}
		Console.WriteLine("No camera sees " + name + " to click it");
	}

	static void ShowRenderer(string owner, Renderer r)
	{
		if (r == null) return;
		string mats = "";
		foreach (Material m in r.materials) mats += " " + m.name + " " + m.color;
		Console.WriteLine("  " + owner + "renderer " + (r.enabled ? "on" : "off") + ", materials:" + mats);
	}

	static void ShowLight(string owner, GameObject go)
	{
		Light light = go.light;
		// The light reads "on" only when the component is enabled and its object is active in the
		// hierarchy.
		if (light != null) Console.WriteLine("  " + owner + "light " + (light.enabled && go.activeInHierarchy ? "on" : "off"));
	}

	static void Show(string name)
	{
		GameObject go = name == null ? null : Scene.Named(name);
		if (go == null)
		{
			Console.WriteLine("No object named " + name);
			return;
		}
		Console.WriteLine(go.name + ": active " + go.activeInHierarchy + " (self " + go.activeSelf + "), local " + go.transform.localPosition + ", world " + go.transform.position);
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) Console.WriteLine("  text \"" + text.text + "\"");
		ShowRenderer("", go.renderer);
		// Only direct children are listed, for their renderer and light.
		for (int i = 0; i < go.transform.GetChildCount(); i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			ShowRenderer(child.name + " ", child.renderer);
			ShowLight(child.name + " ", child);
		}
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			string values = "";
			// Only public instance int, float and bool fields are printed; a script with none of
			// them prints no line.
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(int) || f.FieldType == typeof(float) || f.FieldType == typeof(bool)) values += " " + f.Name + "=" + f.GetValue(script);
			}
			if (values != "") Console.WriteLine("  " + script.GetType().Name + ":" + values);
		}
		ShowLight("", go);
		AudioSource sound = go.audio;
		// Invariant culture keeps the decimal point as '.' in any locale.
		if (sound != null) Console.WriteLine("  sound " + (sound.isPlaying ? "playing" : "stopped") + ", volume " + sound.volume.ToString(CultureInfo.InvariantCulture));
	}
}
