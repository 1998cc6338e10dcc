/*
 * Wraps the game-services calls that the game makes. A successful sign-in switches the login text
 * to its log-out form and records through DataManager that the player should be logged in. Opening
 * the leaderboard or achievements starts a sign-in first when the player is signed out. Score
 * milestones are matched to achievement ids by position in two parallel arrays.
 */
using UnityEngine;

namespace Prime31 {
	/// <summary>
	/// Sign-in, leaderboard and achievements over the game services, with the ids in Ids.
	/// </summary>
	public class GameServicesManager_Handler {
		/// <summary>
		/// Parallel to pointsAchievements: a score of 50 matches index 2 and unlocks the third id,
		/// while 51 matches nothing, because only exact equality counts.
		/// </summary>
		static readonly int[] pointsReached = { 10, 25, 50, 75, 100, 250 };
		static readonly string[] pointsAchievements = { Ids.achPoints10, Ids.achPoints25, Ids.achPoints50, Ids.achPoints75, Ids.achPoints100, Ids.achPoints250 };

		public static bool isLogged () {
			return GameServices.signedIn;
		}

		public static void LogIn () {
			// Nothing changes on failure; the text and the saved wish to log in change only when
			// the callback reports success.
			GameServices.signIn (success => {
				if (success) {
					CustomLocalizationText.customLoc.SetLogOutText ();
					DataManager.dataManager.SetIsToLogin (true);
				}
			});
		}

		public static void LogOut () {
			GameServices.signOut ();
			DataManager.dataManager.SetIsToLogin (false);
		}

		public static void ShowLeaderboard () {
			if (!isLogged ()) {
				// The show call below goes ahead at once, without waiting for the sign-in
				// callback.
				LogIn ();
			}
			GameServices.showLeaderboard (Ids.leadScore);
		}

		public static void ShowAchievements () {
			if (!isLogged ()) {
				LogIn ();
			}
			GameServices.showAchievements ();
		}

		public static void SubmitScore (int score) {
			GameServices.submitScore (Ids.leadScore, score);
		}

		public static void UnlockAchievementsPoints (int points) {
			for (int i = 0; i < pointsReached.Length; i++) {
				if (points == pointsReached [i]) {
					GameServices.unlockAchievement (pointsAchievements [i]);
				}
			}
		}

		public static void UnlockDiamonds () {
			// Each collected diamond adds one step to each of the three diamond achievements at
			// once.
			GameServices.incrementAchievement (Ids.achDiamonds500, 1);
			GameServices.incrementAchievement (Ids.achDiamonds1000, 1);
			GameServices.incrementAchievement (Ids.achDiamonds2000, 1);
		}

		public static void UnlockGamesPlayed () {
			GameServices.incrementAchievement (Ids.achRounds500, 1);
			GameServices.incrementAchievement (Ids.achRounds1000, 1);
		}
	}
}
