// Stand-in for the native Android audio plug-in (a sound pool): there is no device, so playing a sound
// prints its file; after releasePool nothing plays until a new pool is made.
using System.Collections.Generic;

public class AndroidNativeAudio
{
	static List<string> files;

	public static void makePool(int maxStreams)
	{
		files = new List<string>();
	}

	public static int load(string audioFile, bool usePersistentDataPath)
	{
		files.Add(audioFile);
		return files.Count;
	}

	public static int play(int fileID, float leftVolume, float rightVolume, int priority, int loop, float rate)
	{
		if (files == null)
			return 0;
		UnityEngine.Debug.Log("Sound: " + files[fileID - 1]);
		return fileID;
	}

	public static void releasePool()
	{
		files = null;
	}
}
