/*
 * Holds compile-time string IDs for achievements and the score leaderboard, grouped by points,
 * rounds and diamonds. Because they are const, each value is copied into calling code at compile
 * time, so changing one means rebuilding its callers.
 */
using UnityEngine;

public class Ids : MonoBehaviour {
	public const string achPoints10 		= "YOUR_ACHIEVEMENT_ID_POINTS_10";
	public const string achPoints25 		= "YOUR_ACHIEVEMENT_ID_POINTS_25";
	public const string achPoints50 		= "YOUR_ACHIEVEMENT_ID_POINTS_50";
	public const string achPoints75 		= "YOUR_ACHIEVEMENT_ID_POINTS_75";
	public const string achPoints100 		= "YOUR_ACHIEVEMENT_ID_POINTS_100";
	public const string achPoints250 		= "YOUR_ACHIEVEMENT_ID_POINTS_250";


	public const string achRounds500		= "YOUR_ACHIEVEMENT_ID_ROUNDS_500";
	public const string achRounds1000 		= "YOUR_ACHIEVEMENT_ID_ROUNDS_1000";


	public const string achDiamonds500		= "YOUR_ACHIEVEMENT_ID_DIAMONDS_500";
	public const string achDiamonds1000		= "YOUR_ACHIEVEMENT_ID_DIAMONDS_1000";
	public const string achDiamonds2000		= "YOUR_ACHIEVEMENT_ID_DIAMONDS_2000";

	public const string leadScore			= "YOUR_LEADERBOARD_ID_SCORE";

}
