// Stand-in for the Unity engine's Social API and the sign-in and leaderboard service behind it;
// not Unity's code. The local user signs in at once; scores are kept in memory per leaderboard,
// and every answer comes back on the next frame, as from a service.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool underage { get; }
	}

	public interface IScore
	{
		string formattedValue { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalPlatform : ISocialPlatform
		{
			public override string ToString() { return "LocalPlatform"; }
		}

		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return "LocalUser"; } }
			public string id { get { return "0"; } }
			public bool underage { get { return false; } }
			public void Authenticate(Action<bool> callback) { Scene.Later(() => callback(true)); }
		}

		sealed class Score : IScore
		{
			public long value;
			public string formattedValue { get { return value.ToString(); } }
		}

		static readonly ISocialPlatform platform = new LocalPlatform();
		static readonly ILocalUser user = new LocalUser();
		static readonly Dictionary<string, List<Score>> boards = new Dictionary<string, List<Score>>();

		public static ISocialPlatform Active { get { return platform; } }
		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board)) boards[board] = new List<Score>();
			boards[board].Add(new Score { value = score });
			Scene.Later(() => callback(true));
		}

		/// <summary>Highest first.</summary>
		public static void LoadScores(string board, Action<IScore[]> callback)
		{
			List<Score> scores = boards.ContainsKey(board) ? new List<Score>(boards[board]) : new List<Score>();
			scores.Sort((a, b) => b.value.CompareTo(a.value));
			Scene.Later(() => callback(scores.ToArray()));
		}

		/// <summary>The stand-in's own: forgets every reported score.</summary>
		public static void Clear() { boards.Clear(); }
	}
}
