using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives Play's scene by its typed commands, as a player would, and keeps what it wrote.</summary>
static class Run
{
	public static string Log = "";

	/// <summary>A fresh start with seed 1 and a prefs file holding only these values.</summary>
	public static void Start(params (string key, int value)[] prefs)
	{
		File.WriteAllLines(PrefsFile, Array.ConvertAll(prefs, p => p.key + "=" + p.value));
		Restart();
	}

	/// <summary>A later start, with the prefs stored so far.</summary>
	public static void Restart()
	{
		Log = "";
		Capture(() => Session.Start(PrefsFile, 1));
	}

	static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

	/// <summary>Runs the commands; returns what they wrote.</summary>
	public static string Commands(params string[] lines)
	{
		return Capture(() => { foreach (string line in lines) Session.Command(line); });
	}

	/// <summary>Play, the tutorial's two taps, and the fade into the round.</summary>
	public static void Round()
	{
		Commands("click BPlay", "click", "click", "wait 1.5");
	}

	/// <summary>Runs frames until the condition holds, at most that many seconds; false if it never did.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		bool met = condition();
		Capture(() =>
		{
			for (int frames = (int)(seconds / Time.frameStep); frames > 0 && !met; frames--)
			{
				Scene.Step();
				met = condition();
			}
		});
		return met;
	}

	static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		Log += output.ToString();
		return output.ToString();
	}

	public static GameObject Find(string name) { return Scene.Named(name); }
	public static T Get<T>(string name) where T : Component { return Scene.Named(name).GetComponent<T>(); }
	public static GlobalVariables GV { get { return Get<GlobalVariables>("GlobalVariables"); } }
}
