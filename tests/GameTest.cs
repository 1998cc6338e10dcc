using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty preferences and reads what the game and the stand-ins print.</summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("LANG", null);
		Environment.SetEnvironmentVariable("ANDROID_PACKAGES", null);
		Heyzap.HZIncentivizedAd.viewerClosesEarly = false;
		Heyzap.HZBannerAd.failingLoads = 0;
		Prime31.GameServices.signedIn = false;
		Console.SetOut(output);
	}

	/// <summary>Starts the game (with the tutorial done, unless said) and gives what its start printed.</summary>
	protected string Start(bool tutorialDone = true)
	{
		if (tutorialDone)
			PreferencesManager.SetIsTutorial();
		return Print(Scene.Build);
	}

	protected string Run(params string[] commands)
	{
		return Print(() => Array.ForEach(commands, command => Scene.Run(command)));
	}

	string Print(Action action)
	{
		int from = output.GetStringBuilder().Length;
		action();
		return output.ToString().Substring(from);
	}

	/// <summary>From the main menu to a run on the hexagon.</summary>
	protected string Play()
	{
		return Run("wait 1", "click play", "wait 1", "click hexagon", "wait 1");
	}

	/// <summary>Scores that many diamonds, then the ball leaves the polygon.</summary>
	protected string Lose(int points)
	{
		return Run(Enumerable.Repeat("hit diamond", points).Concat(new[] { "hit box", "wait 1", "show" }).ToArray());
	}

	protected static string TextOf(GameObject label)
	{
		return label.GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
