/*
 * Drives the game through the GameTest helpers, whose command strings return the printed output,
 * and checks the second-chance video, interstitial and localization rules by searching that
 * output. Each test first sets the static ad flags or stored preferences it needs; the
 * localization test rewrites the text file and restores it afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Heyzap;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void TheSecondChanceNeedsABestScoreHalfOfItAndAReadyVideo()
	{
		Start();
		Play();
		// The first game sets the best score to 4, so a later score of 1 falls below half of it
		// and the run ends.
		Assert.Contains("[lose]", Lose(4));
		Assert.Contains("[lose]", Run("wait 1", "click play", "wait 1") + Lose(1));
		// A score of 2 reaches half of 4, but with no video available the run still ends; after
		// Fetch, the same score brings up the question.
		HZIncentivizedAd.available = false;
		Assert.Contains("[lose]", Run("wait 1", "click play", "wait 1") + Lose(2));
		HZIncentivizedAd.Fetch();
		Assert.Contains("question:", Run("wait 1", "click play", "wait 1") + Lose(2));
	}

	[Fact]
	public void AnInterruptedVideoOrNoEndsTheRun()
	{
		PreferencesManager.SetBestScore(2);
		Start();
		Play();
		HZIncentivizedAd.viewerClosesEarly = true;
		Lose(1);
		// The viewer closing early logs the incomplete event, and continuing then ends the run
		// with the score it had.
		Assert.Contains("GameAnalytics: Ads:RewaredVideoInterstial:incomplete", Run("click yes"));
		string ended = Run("click continue", "wait 1", "show");
		Assert.Contains("[lose]", ended);
		Assert.Contains("score: 1", ended);
		Run("wait 1", "click play", "wait 1");
		Assert.Contains("question:", Lose(1));
		string no = Run("click no", "wait 1", "show");
		Assert.Contains("[lose]", no);
		Assert.DoesNotContain("rewarded video", no);
	}

	[Fact]
	public void EveryThirdGameOverScoringThreeShowsAnInterstitialButNoneWithNoAds()
	{
		Start();
		HZIncentivizedAd.available = false;
		Play();
		// The game scoring 2 does not count, so 3, 2, 3 gives two counted games and the game
		// scoring 4 below is the third.
		string games = Lose(3) + Run("wait 1", "click play", "wait 1") + Lose(2) + Run("wait 1", "click play", "wait 1") + Lose(3);
		Assert.DoesNotContain("interstitial", games);
		string third = Run("wait 1", "click play", "wait 1") + Lose(4);
		Assert.Contains("Heyzap: interstitial shown", third);
		Assert.Contains("GameAnalytics: Ads:Interstial:Showed", third);
		PlayerPrefs.DeleteAll();
		PreferencesManager.SetIsTutorial();
		PreferencesManager.SetNoAds();
		string noAds = Start();
		Assert.DoesNotContain("banner", noAds);
		Play();
		for (int game = 0; game < 3; game++)
			noAds += Lose(3) + Run("wait 1", "click play", "wait 1");
		Assert.DoesNotContain("interstitial", noAds);
	}

	[Fact]
	public void ADuplicatedKeyReadsAsAnErrorAndAnEmptyOrMissingOneAsAPlaceholder()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "CustomLocalizationText.xml");
		string texts = File.ReadAllText(file);
		try
		{
			File.WriteAllText(file, "<?xml version=\"1.0\"?><root><texts><TextKey name=\"a\"><EN>A</EN></TextKey>"
				+ "<TextKey name=\"a\"><EN>B</EN></TextKey><TextKey name=\"e\"><EN></EN></TextKey></texts></root>");
			// Switching to another language and back makes the texts load again from the rewritten
			// file.
			CustomLocalizationText.SetLanguage("IT");
			CustomLocalizationText.SetLanguage("EN");
			Assert.Equal("a has been found multiple times in the XML allowed only once!", CustomLocalizationText.GetText("a"));
			Assert.Equal("No Text for e found", CustomLocalizationText.GetText("e"));
			Assert.Equal("missing[EN] No Text defined", CustomLocalizationText.GetText("missing"));
		}
		finally
		{
			// Restoring the file and reloading keeps the real texts for the other tests.
			File.WriteAllText(file, texts);
			CustomLocalizationText.SetLanguage("IT");
			CustomLocalizationText.SetLanguage("EN");
		}
	}
}
