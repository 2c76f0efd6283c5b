// Stand-in for the Facebook plug-in, a sign-in service that is not rebuilt: a local user signs in
// at once, asked permissions are granted, and a posted score is written as a line. It keeps for
// the session whether the user is signed in and which permissions were granted.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Facebook
{
	/// <summary>The permission a score post needs.</summary>
	public const string Publish = "publish";

	static readonly List<string> granted = new List<string>();

	public static bool signedIn { get; private set; }

	public static void SignIn()
	{
		signedIn = true;
		Debug.Log("Facebook: signed in as the local user");
	}

	/// <summary>Answers an error when not signed in, else grants the permissions and answers their names.</summary>
	public static void AskPermissions(string[] permissions, Action<string, object> answer)
	{
		if (!signedIn) { answer("Facebook: not signed in", null); return; }
		foreach (string permission in permissions) if (!granted.Contains(permission)) granted.Add(permission);
		answer(null, "granted: " + string.Join(", ", permissions));
	}

	/// <summary>Answers false, writing nothing, when not signed in or without the publish permission.</summary>
	public static void PostScore(int score, Action<bool> answer)
	{
		bool posted = signedIn && granted.Contains(Publish);
		if (posted) Debug.Log("Facebook: posted score " + score);
		answer(posted);
	}

	/// <summary>The stand-in's own: signs out and forgets the permissions, for a new session.</summary>
	public static void Clear()
	{
		signedIn = false;
		granted.Clear();
	}
}
