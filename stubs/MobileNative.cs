// Stand-in for the native share plug-in: the share sheet is printed with its message.
public class MobileNative
{
	public static void ShareScreenshot(string message)
	{
		UnityEngine.Debug.Log("Share sheet: " + message);
	}
}
