// Stand-in for the engine's social API (UnityEngine.Social and UnityEngine.SocialPlatforms): each
// call goes to Social.Active. Until a platform is activated, the default one refuses sign-in and
// every report and shows nothing.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ReportScore (long score, string board, Action<bool> callback);

		void ShowAchievementsUI ();

		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Unavailable ();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore (score, board, callback);
		}

		public static void ShowAchievementsUI ()
		{
			Active.ShowAchievementsUI ();
		}

		public static void ShowLeaderboardUI ()
		{
			Active.ShowLeaderboardUI ();
		}

		class Unavailable : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }

			public void Authenticate (Action<bool> callback)
			{
				callback (false);
			}

			public void ReportProgress (string achievementID, double progress, Action<bool> callback)
			{
				callback (false);
			}

			public void ReportScore (long score, string board, Action<bool> callback)
			{
				callback (false);
			}

			public void ShowAchievementsUI ()
			{
			}

			public void ShowLeaderboardUI ()
			{
			}
		}
	}
}
