// Stand-in for the GameAnalytics SDK: a design event is printed instead of sent.
namespace GameAnalyticsSDK
{
	public class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			UnityEngine.Debug.Log("GameAnalytics: " + eventName);
		}
	}
}
