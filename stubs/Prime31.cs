// Stand-in for the Prime31 plug-ins: the MonoBehaviourGUI base class, and the game-services service (sign-in,
// achievements, leaderboard), which has no server here: sign-in succeeds at once, and what is sent is
// printed. A signed-out player's scores and achievements are not taken.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}

	public static class GameServices
	{
		public static bool signedIn;
		static readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public static void signIn(Action<bool> completion)
		{
			signedIn = true;
			Debug.Log("Game services: signed in");
			completion(true);
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("Game services: signed out");
		}

		public static void unlockAchievement(string achievementId)
		{
			if (signedIn)
				Debug.Log("Game services: achievement " + achievementId + " unlocked");
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
			if (!signedIn)
				return;
			int done;
			steps.TryGetValue(achievementId, out done);
			steps[achievementId] = done + numSteps;
			Debug.Log("Game services: achievement " + achievementId + " at " + steps[achievementId] + " steps");
		}

		public static void submitScore(string leaderboardId, long score)
		{
			if (signedIn)
				Debug.Log("Game services: score " + score + " submitted to " + leaderboardId);
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("Game services: leaderboard " + leaderboardId + " shown");
		}

		public static void showAchievements()
		{
			Debug.Log("Game services: achievements shown");
		}
	}
}
