// Stand-in for the Unity engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms):
// it hands every call to the active platform, which the Play Games stand-in provides.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(System.Action<bool> callback);

		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, System.Action<bool> callback);

		void ReportScore(long score, string board, System.Action<bool> callback);

		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, System.Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}
