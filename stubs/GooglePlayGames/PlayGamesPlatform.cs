// Stand-in for the Google Play Games plugin's platform (GooglePlayGames.PlayGamesPlatform): a
// sign-in that succeeds unless refuseSignIn is set, achievements and best scores kept in memory
// for the run and printed as the service's screens, and a small working replacement for the
// saved-games store that keeps each cloud slot in a file in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance = new PlayGamesPlatform ();
		// Set by a test to see a refused sign-in.
		public static bool refuseSignIn;
		bool signedIn;
		SortedSet<string> unlocked = new SortedSet<string> ();
		SortedDictionary<string, long> scores = new SortedDictionary<string, long> ();
		// What this run last loaded or saved in each slot.
		Dictionary<int, byte[]> known = new Dictionary<int, byte[]> ();

		public static void Activate ()
		{
			Social.Active = instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback)
		{
			signedIn = !refuseSignIn;
			callback (signedIn);
		}

		public void SignOut ()
		{
			signedIn = false;
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn) {
				unlocked.Add (achievementID);
			}
			callback (signedIn);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (signedIn) {
				long best;
				scores [board] = scores.TryGetValue (board, out best) ? Math.Max (best, score) : score;
			}
			callback (signedIn);
		}

		public void ShowAchievementsUI ()
		{
			Console.WriteLine ("achievements: " + string.Join (", ", unlocked));
		}

		public void ShowLeaderboardUI ()
		{
			Console.WriteLine ("leaderboards: " + string.Join (", ", scores.Select (s => s.Key + " " + s.Value)));
		}

		static string file (int slot)
		{
			return Path.Combine (PlayerPrefs.folder (), "cloud-" + slot + ".bin");
		}

		// Another device's save since this run last loaded or saved the slot is a conflict.
		public void UpdateState (int slot, byte[] data, OnStateLoadedListener listener)
		{
			if (!signedIn) {
				listener.OnStateSaved (false, slot);
				return;
			}
			byte[] last;
			if (File.Exists (file (slot)) && known.TryGetValue (slot, out last) && !File.ReadAllBytes (file (slot)).SequenceEqual (last)) {
				data = listener.OnStateConflict (slot, data, File.ReadAllBytes (file (slot)));
			}
			File.WriteAllBytes (file (slot), data);
			known [slot] = data;
			listener.OnStateSaved (true, slot);
		}

		public void LoadState (int slot, OnStateLoadedListener listener)
		{
			if (!signedIn || !File.Exists (file (slot))) {
				listener.OnStateLoaded (false, slot, null);
				return;
			}
			known [slot] = File.ReadAllBytes (file (slot));
			listener.OnStateLoaded (true, slot, known [slot]);
		}
	}
}
