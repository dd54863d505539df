// Stand-in for the Google Play Games plug-in: no game service here. Activate makes it Social's
// platform; sign-in succeeds; achievements and the best score per leaderboard are kept and
// logged; the leaderboard UI is logged. Types that the game's sources only name in signatures
// are bare declarations.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		readonly HashSet<string> achievements = new HashSet<string>();
		bool signedIn;

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements.Add(achievementID);
			Debug.Log("Play Games: achievement " + achievementID + " " + progress + ", " + achievements.Count + " reported");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old)
				best[board] = score;
			Debug.Log("Play Games: score " + score + " to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Play Games: leaderboard shown");
			foreach (var entry in best)
				Debug.Log("Play Games: leaderboard " + entry.Key + " best " + entry.Value);
		}
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
				throw new ArgumentNullException();
			return value;
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener { }

	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }

	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public class EndpointDetails { }
}
