/*
 * Drives the game end to end: a test seeds saved preferences or environment variables, calls Start
 * to build the scene, then sends text commands through Run and checks the console text they print,
 * along with static singletons such as Ball.ball, PoolObjects.poolObjects and PreferencesManager.
 * Print returns only what was written since it was called, so each assertion sees just its own
 * batch of commands. Calling Start again rebuilds the scene but keeps saved preferences, which is
 * how the restart tests check that a setting persists. The TouchHandler and SliderCustom tests
 * instead call Engine.Reset and build bare objects to drive one component directly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, driven through the example's scene and commands.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartUpShowsTheSavedMenuWithMusicBannerAndFacebookAndButtonsAfterHalfASecond()
	{
		// Saved values must be set before Start, because the menu reads them while the scene is
		// built.
		PreferencesManager.SetBestScore(12);
		PreferencesManager.SetTotalDiamonds(40);
		PreferencesManager.SetHeptagonUnlock();
		string start = Start();
		Assert.Contains("Music: menu", start);
		Assert.Contains("Heyzap: banner shown at the bottom", start);
		Assert.Contains("Facebook: app activated", start);
		string main = Run("show");
		Assert.Contains("[main]", main);
		Assert.Contains("best score: 12", main);
		Assert.Contains("diamonds: 40", main);
		// A click 0.3 seconds after start is refused; after another 0.3 seconds, 0.6 in total, the
		// same click opens the levels menu.
		Assert.Contains("The button play is disabled", Run("wait 0.3", "click play"));
		string levels = Run("wait 0.3", "click play", "wait 1", "show");
		Assert.Contains("[levels]", levels);
		// The heptagon was unlocked above, so only the octagon still prints its lock.
		Assert.DoesNotContain("heptagon lock", levels);
		Assert.Contains("octagon lock: <lock>", levels);
	}

	[Fact]
	public void LangSelectsTheTextsAndAnyOtherLanguageIsEnglish()
	{
		// The language comes from the locale prefix of LANG; here "it" gives the Italian label.
		Environment.SetEnvironmentVariable("LANG", "it_IT.UTF-8");
		Start();
		Assert.Contains("label: Musica", Run("wait 1", "click settings", "wait 1", "show"));
		Environment.SetEnvironmentVariable("LANG", "xx_XX.UTF-8");
		Start();
		// The trailing NewLine makes the match exact, since "label: Musica" would also contain
		// "label: Music".
		Assert.Contains("label: Music" + Environment.NewLine, Run("wait 1", "click settings", "wait 1", "show"));
	}

	[Fact]
	public void MenusChangeByButtonsAndTheBackKeyWhichQuitsOnTheMainMenu()
	{
		Start();
		// With no wait after the click, show still prints the main menu, and settings is listed
		// with "(off)".
		string changing = Run("wait 1", "click play", "show");
		Assert.Contains("[main]", changing);
		Assert.Contains("[settings] (off)", changing);
		Assert.Contains("[levels]", Run("wait 1", "show"));
		// "click back" presses the on-screen back button, while the bare "back" command below
		// sends the back key.
		Assert.Contains("[main]", Run("click back", "wait 1", "show"));
		Assert.Contains("[settings]", Run("click settings", "wait 1", "show"));
		Assert.Contains("[main]", Run("back", "wait 1", "show"));
		Assert.Contains("[levels]", Run("click play", "wait 1", "show"));
		Assert.Contains("[main]", Run("back", "wait 1", "show"));
		// On the main menu the back key leads to no menu change, and Scene.Run reports false,
		// which the test name reads as quitting.
		Assert.False(Scene.Run("back"));
	}

	[Fact]
	public void MusicSettingTogglesItsLabelAndMuteAndIsKeptAfterARestart()
	{
		Start();
		Run("wait 1", "click settings", "wait 1", "click music");
		Assert.Equal("OFF", TextOf(CustomLocalizationText.customLoc.options_music_status));
		// Start rebuilds the scene with the saved setting, so menu music begins muted and the
		// label still reads OFF.
		Assert.Contains("Music: menu (muted)", Start());
		Assert.Equal("OFF", TextOf(CustomLocalizationText.customLoc.options_music_status));
		Run("wait 1", "click settings", "wait 1", "click music");
		Assert.Equal("ON", TextOf(CustomLocalizationText.customLoc.options_music_status));
		// The NewLine rules out a " (muted)" suffix on the same line.
		Assert.Contains("Music: menu" + Environment.NewLine, Start());
	}

	[Fact]
	public void SoundsSettingTogglesItsLabelAndTheEffectsAndIsKeptAfterARestart()
	{
		Start();
		Run("wait 1", "click settings", "wait 1", "click sounds");
		Assert.Equal("OFF", TextOf(CustomLocalizationText.customLoc.options_sounds_status));
		Start();
		Assert.Equal("OFF", TextOf(CustomLocalizationText.customLoc.options_sounds_status));
		// Play and the diamond hit are joined so that no "Sound:" line appears anywhere from
		// entering the level to scoring.
		Assert.DoesNotContain("Sound:", Play() + Run("hit diamond"));
		Start();
		// The sounds setting is turned back on and the settings menu left before playing again.
		Run("wait 1", "click settings", "wait 1", "click sounds", "click back", "wait 1");
		Assert.Equal("ON", TextOf(CustomLocalizationText.customLoc.options_sounds_status));
		Assert.Contains("Sound: 03_sounds_diamond_collected.wav", Play() + Run("hit diamond"));
	}

	[Fact]
	public void SettingsLogInAndOutAndTheMenuSignsInBeforeShowingTheBoards()
	{
		Start();
		Run("wait 1", "click settings", "wait 1", "click login");
		Assert.Equal("Log out", TextOf(CustomLocalizationText.customLoc.options_login_status));
		// The login choice is saved as a preference, not only shown on the label.
		Assert.True(PreferencesManager.GetIsToLogIn());
		Assert.Contains("Game services: signed out", Run("click login"));
		Assert.Equal("Log in", TextOf(CustomLocalizationText.customLoc.options_login_status));
		Assert.False(PreferencesManager.GetIsToLogIn());
		string boards = Run("click back", "wait 1", "click leaderboard", "click achievements");
		// Having signed out above, the leaderboard click must sign in first; \s+ lets the regex
		// cross line breaks while keeping that order.
		Assert.Matches("signed in\\s+Game services: leaderboard YOUR_LEADERBOARD_ID_SCORE shown\\s+Game services: achievements shown", boards);
	}

	[Fact]
	public void LinksOpenFacebooksAppWhereItIsInstalledElseItsPageAndTwitterAndRate()
	{
		Start();
		Assert.Contains("Open URL: http://facebook.com/PAGE_ID", Run("wait 1", "click facebook"));
		Assert.Contains("Open URL: https://twitter.com/example_account", Run("click twitter"));
		Assert.Contains("Open URL: market://details?id=com.example.game", Run("click rate"));
		Environment.SetEnvironmentVariable("ANDROID_PACKAGES", "com.example.other,com.facebook.katana");
		Start();
		Assert.Contains("Open URL: fb://page/PAGE_ID", Run("wait 1", "click facebook"));
	}

	[Fact]
	public void BuyingTheHeptagonSpendsAThousandDiamondsAndUnlocksIt()
	{
		PreferencesManager.SetTotalDiamonds(1500);
		Start();
		// The half-second wait lets the unlock dialog appear before show prints it.
		string dialog = Run("wait 1", "click play", "wait 1", "click heptagon", "wait 0.5", "show");
		Assert.Contains("cost: Unlock for 1000 diamonds", dialog);
		Assert.Contains("have: You have 1500 diamonds", dialog);
		string bought = Run("click buy", "wait 1", "show");
		Assert.Contains("Sound: 10_sounds_level_unlocked.wav", bought);
		// 1500 saved diamonds minus the 1000 cost leaves 500, both on screen and in preferences.
		Assert.Contains("diamonds: 500", bought);
		Assert.DoesNotContain("heptagon lock", bought);
		Assert.DoesNotContain("cost:", bought);
		Assert.Equal(500, PreferencesManager.GetTotalDiamonds());
		// Once unlocked, clicking the heptagon starts a run on it, turned 0 degrees.
		Assert.Contains("heptagon turned 0 degrees", Run("click heptagon", "wait 1", "show"));
	}

	[Fact]
	public void WithTooFewDiamondsTheDialogHasNoBuyAndCloseOrBackShutsIt()
	{
		PreferencesManager.SetTotalDiamonds(1500);
		Start();
		string dialog = Run("wait 1", "click play", "wait 1", "click octagon", "wait 0.5", "show");
		// The octagon costs 2000, more than the 1500 held, so the buy button is left out.
		Assert.Contains("cost: Unlock for 2000 diamonds", dialog);
		Assert.DoesNotContain("[buy]", dialog);
		Assert.Contains("The button buy is hidden", Run("click buy"));
		// The close button and the back key both shut the dialog, and neither spends diamonds or
		// unlocks the octagon.
		Assert.DoesNotContain("cost:", Run("click close", "wait 1", "show"));
		Assert.Contains("cost:", Run("click octagon", "wait 0.5", "show"));
		string shut = Run("back", "wait 1", "show");
		Assert.Contains("[levels]", shut);
		Assert.DoesNotContain("cost:", shut);
		Assert.Equal(1500, PreferencesManager.GetTotalDiamonds());
		Assert.False(PreferencesManager.GetOctagonUnlock());
	}

	[Fact]
	public void TheFirstGameTeachesTheSwipeAndStartsOnStartButNotAfterARestart()
	{
		// Passing false skips SetIsTutorial, so the first game begins with the swipe lesson and no
		// ball.
		Start(tutorialDone: false);
		string first = Play() + Run("show");
		Assert.Contains("message: Swipe to turn the polygon", first);
		Assert.DoesNotContain("ball at", first);
		// A swipe of 60 turns the polygon 20 degrees; the next test's swipe of -60 gives 340, the
		// same third wrapped into 0 to 360.
		string swiped = Run("swipe 60", "show");
		Assert.Contains("hexagon turned 20 degrees", swiped);
		Assert.DoesNotContain("message:", swiped);
		string later = Run("wait 3", "show");
		Assert.Contains("message: Keep the ball inside and catch the diamonds", later);
		Assert.Contains("ball at", later);
		// The tutorial's first diamond appears at a fixed position.
		Assert.Contains("diamond at (0.0, 96.0, 0.0)", later);
		Assert.Contains("score: 1", Run("click start", "wait 1", "hit diamond", "show"));
		// The second start again skips SetIsTutorial, yet no lesson shows, so finishing the first
		// tutorial was saved.
		Start(tutorialDone: false);
		string again = Play() + Run("show");
		Assert.DoesNotContain("message:", again);
		Assert.Contains("ball at", again);
	}

	[Fact]
	public void SwipesTurnAndADiamondScoresWithEffectsAFasterBallAndTheCupOnARecord()
	{
		PreferencesManager.SetBestScore(1);
		Start();
		Play();
		Assert.Contains("hexagon turned 340 degrees", Run("swipe -60", "show"));
		// The speed is read before the hit so the increase can be compared afterwards.
		float speed = Ball.ball.ballSpeed;
		// Single requires exactly one active diamond in the pool at this point.
		Vector3 diamond = PoolObjects.poolObjects.diamonds.Single(d => d.activeSelf).transform.position;
		string hit = Run("hit diamond", "show");
		Assert.Contains("Sound: 03_sounds_diamond_collected.wav", hit);
		Assert.Contains("score: 1", hit);
		Assert.Contains("explosion at", hit);
		Assert.Contains("point1 at", hit);
		// The caught diamond's old position is gone while a new diamond is printed, so it was
		// moved to a new spot.
		Assert.DoesNotContain("diamond at " + diamond, hit);
		Assert.Contains("diamond at", hit);
		Assert.True(Ball.ball.ballSpeed > speed);
		Assert.Equal(1, DataManager.dataManager.data_total_diamonds);
		// At 0.6 seconds the explosion is still shown but the point effect is gone; by 0.9 seconds
		// the explosion is gone too.
		string soon = Run("wait 0.6", "show");
		Assert.Contains("explosion at", soon);
		Assert.DoesNotContain("point1 at", soon);
		Assert.DoesNotContain("explosion at", Run("wait 0.3", "show"));
		// The second point beats the saved best of 1, which plays the record sound, shows the gold
		// cup and clears the best-score text.
		string record = Run("hit diamond", "show");
		Assert.Contains("Sound: 09_sounds_new_record_in_game.wav", record);
		Assert.Contains("cup: <gold cup>", record);
		Assert.Equal("", TextOf(DataManager.dataManager.game_text_bestScore));
		// A third point plays no record sound, so the record effect fires once per run.
		Assert.DoesNotContain("09_sounds", Run("hit diamond"));
	}

	[Fact]
	public void ObstaclesComeInOneOfFourOrdersOnceTheBallIsOutAndNoDiamondTakesTheirCells()
	{
		Start();
		Play();
		PoolObjects pool = PoolObjects.poolObjects;
		GameObject[] obstacles = { pool.obstacle1, pool.obstacle2, pool.obstacle3, pool.obstacle4 };
		Run(Enumerable.Repeat("hit diamond", 9).ToArray());
		// With the ball at the centre, reaching 10 points brings no obstacle.
		Ball.ball.transform.position = Vector3.zero;
		Assert.DoesNotContain("<obstacle>", Run("hit diamond", "show"));
		var order = new System.Collections.Generic.List<int>();
		for (int score = 10; score <= 90; score++)
		{
			// Each later point is scored with the ball moved away from the centre, where obstacles
			// may appear.
			Ball.ball.transform.position = new Vector3(0, 150);
			if (Run("hit diamond").Contains("OBSTACLE"))
				order.Add(pool.obstacleNumber);
			// Positions are compared through Vector3.ToString, which rounds to one decimal, so a
			// diamond and an obstacle in the same cell count as equal.
			foreach (GameObject diamond in pool.diamonds.Where(d => d.activeSelf))
				Assert.DoesNotContain(obstacles.Where(o => o.activeSelf), o => o.transform.position.ToString() == diamond.transform.position.ToString());
		}
		int[] cells = { 2, 5, 21, 28 };
		// The order must be a rotation of 2, 5, 21, 28; for example, if 21 comes first, 21, 28, 2,
		// 5 is expected, and exactly four appearances are allowed.
		Assert.Equal(Enumerable.Range(0, 4).Select(i => cells[(i + Array.IndexOf(cells, order[0])) % 4]), order);
		Assert.All(obstacles, o => Assert.True(o.activeSelf));
		Assert.Contains("Sound: 06_sounds_bouncer_hit.wav", Run("hit obstacle"));
		Assert.Contains("Sound: 02_sounds_polygon_bounce.wav", Run("hit polygon"));
	}

	[Fact]
	public void AHeartComesAtTenSecondsAndHeldItResumesTheLostRunWithScoreAndSpeed()
	{
		Start();
		Play();
		// No heart shows before 10 seconds of play.
		Assert.DoesNotContain("heart at", Run("wait 9", "show"));
		string shown = Run("wait 1", "show");
		Assert.Contains("Sound: 04_sounds_heart_appear.wav", shown);
		Assert.Contains("heart at", shown);
		Animator heart = PoolObjects.poolObjects.heart_play.GetComponent<Animator>();
		Run("wait 2");
		// Two seconds after appearing, the heart's last animator trigger is the small shake, and
		// two seconds later it is gone.
		Assert.Equal("heart_small_shake", heart.triggers.Last());
		Assert.DoesNotContain("heart at", Run("wait 2", "show"));
		// Another heart appears ten seconds after that.
		Assert.Contains("heart at", Run("wait 10", "show"));
		string caught = Run("hit heart", "show");
		Assert.Contains("Sound: 05_sounds_heart_collected.wav", caught);
		Assert.Contains("explosion_heart at", caught);
		Assert.Contains("big heart: <heart>", caught);
		Run("hit diamond", "hit diamond");
		float speed = Ball.ball.ballSpeed;
		// Losing while holding the heart uses it up instead of ending the game.
		string lost = Run("hit box");
		Assert.Contains("Sound: 07_sounds_heart_used.wav", lost);
		Assert.Contains("heart_big_move", PoolObjects.poolObjects.HeartBig.GetComponent<Animator>().triggers);
		string resumed = Run("wait 1", "show");
		Assert.Contains("score: 2", resumed);
		Assert.Contains("ball at", resumed);
		Assert.DoesNotContain("big heart", resumed);
		// The resumed run keeps the score of 2 and the speed reached before the loss.
		Assert.Equal(speed, Ball.ball.ballSpeed);
	}

	[Fact]
	public void AWatchedVideoLetsTheContinueButtonResumeWithScoreAndObstaclesOnceARun()
	{
		PreferencesManager.SetBestScore(20);
		Start();
		Play();
		Run(Enumerable.Repeat("hit diamond", 10).ToArray());
		// Ten points with the ball away from the centre bring an obstacle before the loss.
		Ball.ball.transform.position = new Vector3(150, 0);
		string offer = Run("wait 0.1") + Lose(0);
		Assert.Contains("<obstacle>", offer);
		Assert.Contains("question: Watch a video to continue?", offer);
		float speed = Ball.ball.ballSpeed;
		// The base constructor sets viewerClosesEarly to false, so the video counts as watched to
		// the end.
		string video = Run("click yes", "show");
		Assert.Contains("Heyzap: rewarded video shown, watched to the end", video);
		Assert.Contains("GameAnalytics: Ads:RewaredVideoInterstial:complete", video);
		Assert.Contains("[continue]", video);
		string resumed = Run("click continue", "wait 1", "show");
		Assert.Contains("score: 10", resumed);
		Assert.Contains("<obstacle>", resumed);
		Assert.Contains("ball at", resumed);
		Assert.Equal(speed, Ball.ball.ballSpeed);
		// A second loss in the same run goes straight to the lose screen, so the video continue is
		// offered once per run.
		Assert.Contains("[lose]", Lose(0));
	}

	[Fact]
	public void GameOverShowsTheScoreSavesTheRecordAndDiamondsAndReportsTheGame()
	{
		Start();
		// Logging in first makes the game over submit the score and achievements.
		Run("wait 1", "click settings", "wait 1", "click login", "click back");
		Play();
		string over = Lose(3);
		Assert.Contains("[lose]", over);
		Assert.Contains("score: 3", over);
		Assert.Contains("game over: New best score!", over);
		Assert.Contains("cup: <gold cup>", over);
		Assert.Contains("best score: 3", over);
		Assert.Contains("diamonds: 3", over);
		Assert.Contains("Music: lose", over);
		Assert.Contains("Sound: 08_sounds_game_over.wav", over);
		Assert.Contains("Game services: score 3 submitted to YOUR_LEADERBOARD_ID_SCORE", over);
		Assert.Contains("Game services: achievement YOUR_ACHIEVEMENT_ID_ROUNDS_500 at", over);
		Assert.Equal(3, PreferencesManager.GetBestScore());
		Assert.Equal(3, PreferencesManager.GetTotalDiamonds());
		// With no rewarded video available, the second game scores 1 under the best of 3, showing
		// the plain game-over text and the silver cup.
		Heyzap.HZIncentivizedAd.available = false;
		string plain = Run("wait 1", "click play", "wait 1") + Lose(1);
		Assert.Contains("game over: Game over", plain);
		Assert.Contains("cup: <silver cup>", plain);
		Assert.Contains("best score: 3", plain);
	}

	[Fact]
	public void TheLoseScreenPlaysAgainOnTheSamePolygonSharesAndSubmitsOnceSignedIn()
	{
		PreferencesManager.SetHeptagonUnlock();
		Start();
		Run("wait 1", "click play", "wait 1", "click heptagon", "wait 1");
		Lose(2);
		Assert.Contains("Share sheet: I scored 2 points! Can you beat me? http://game.example", Run("click share"));
		// The leaderboard click signs in before it submits the score of 2.
		Assert.Matches("signed in(.|\\n)*score 2 submitted", Run("click leaderboard"));
		// Playing again from the lose screen reuses the heptagon chosen before.
		Assert.Contains("heptagon turned", Run("click play", "wait 1", "show"));
		Heyzap.HZIncentivizedAd.available = false;
		Lose(0);
		string menu = Run("back", "wait 1", "show");
		Assert.Contains("[main]", menu);
		Assert.Contains("Music: menu", menu);
		Play();
		Lose(0);
		Assert.Contains("[main]", Run("click menu", "wait 1", "show"));
	}

	[Fact]
	public void PointsDiamondsAndGamesStepTheAchievements()
	{
		Start();
		Run("wait 1", "click settings", "wait 1", "click login", "click back");
		Play();
		string run = Lose(25);
		// One run of 25 points unlocks the 10 and 25 point achievements once each and leaves the
		// 50 one untouched.
		Assert.Equal(1, Count(run, "YOUR_ACHIEVEMENT_ID_POINTS_10 unlocked"));
		Assert.Equal(1, Count(run, "YOUR_ACHIEVEMENT_ID_POINTS_25 unlocked"));
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_POINTS_50", run);
		// The diamond achievement is stepped once per diamond, 25 times, while the rounds one is
		// stepped once per game.
		Assert.Equal(25, Count(run, "YOUR_ACHIEVEMENT_ID_DIAMONDS_2000 at"));
		Assert.Equal(1, Count(run, "YOUR_ACHIEVEMENT_ID_ROUNDS_1000 at"));
	}

	[Fact]
	public void ABannerThatFailsIsDestroyedAndAskedForAgain()
	{
		// One failing load makes the first banner request fail before a later one succeeds.
		Heyzap.HZBannerAd.failingLoads = 1;
		string start = Start();
		// The regex requires the error, the destroy, the new banner and its load in that order
		// across lines.
		Assert.Matches("Ads:Banner:Error(.|\\n)*banner destroyed(.|\\n)*banner shown at the bottom(.|\\n)*Ads:Banner:Loaded", start);
	}

	[Fact]
	public void TouchHandlerTurnsItsSolidFourDegreesAStepWhileAHalfIsHeld()
	{
		Engine.Reset();
		GameObject solid = new GameObject("solid");
		TouchHandler handler = new GameObject("touch").AddComponent<TouchHandler>();
		handler.solid = solid;
		// Before ResetPosition is called, a touch leaves the solid unturned.
		Touch(new Vector2(900, 100), TouchPhase.Began);
		Assert.Equal(0, solid.transform.eulerAngles.z);
		handler.ResetPosition();
		Touch(new Vector2(900, 100), TouchPhase.Began);
		Touch(new Vector2(900, 100), TouchPhase.Stationary);
		float held = solid.transform.eulerAngles.z;
		// Holding the right half turns the solid down from 360 in steps of 4; 352, for example, is
		// two steps.
		Assert.True(held > 270 && (360 - held) % 4 == 0);
		Touch(new Vector2(900, 100), TouchPhase.Ended);
		// Releasing the touch leaves the angle where the hold stopped.
		Assert.Equal(held, solid.transform.eulerAngles.z);
		Touch(new Vector2(100, 100), TouchPhase.Began);
		Touch(new Vector2(100, 100), TouchPhase.Stationary);
		float back = (solid.transform.eulerAngles.z - held + 360) % 360;
		// Holding the left half turns the other way by a multiple of 4 under 90 degrees.
		Assert.True(back > 0 && back < 90 && back % 4 == 0);
	}

	static void Touch(Vector2 at, TouchPhase phase)
	{
		// Each touch state is kept for two engine frames before the next one replaces it.
		Engine.SetTouches(new Touch { position = at, phase = phase });
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void SliderCustomResetsAndTurnsItsSolidByHalfOfAnEvenValue()
	{
		Engine.Reset();
		GameObject solid = new GameObject("solid");
		GameObject go = new GameObject("slider");
		SliderCustom custom = go.AddComponent<SliderCustom>();
		custom.solid = solid;
		custom.slider = go.AddComponent<UnityEngine.UI.Slider>();
		custom.slider.value = 90;
		custom.RotateSolid();
		// A slider value of 90 turns the solid half that, 45 degrees.
		Assert.Equal(45, solid.transform.eulerAngles.z);
		custom.slider.value = 91;
		custom.RotateSolid();
		// The odd value 91 leaves the angle at 45.
		Assert.Equal(45, solid.transform.eulerAngles.z);
		// InitialSolidPos sets the angle and the slider value back to 0 and disables the slider.
		custom.InitialSolidPos();
		Assert.Equal(0, solid.transform.eulerAngles.z);
		Assert.Equal(0, custom.slider.value);
		Assert.False(custom.slider.enabled);
	}

	[Fact]
	public void TextSettingsLevelsShowsLocalizedStringOneWhenItsButtonFirstOpens()
	{
		Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
		Start();
		// The label is a child of the button, which starts inactive so no text is set yet.
		GameObject button = new GameObject("button");
		button.SetActive(false);
		GameObject label = new GameObject("label");
		label.transform.SetParent(button.transform);
		label.AddComponent<UnityEngine.UI.Text>();
		button.AddComponent<TextSettings_levels>().button_exagon = button;
		Assert.Equal("", TextOf(label));
		button.SetActive(true);
		// Activating the button fills the label with the German lbl_heptagon text, the same as
		// entry 1 of allStrings.
		Assert.Equal(CustomLocalizationText.GetText("lbl_heptagon"), TextOf(label));
		Assert.Equal(CustomLocalizationText.customLoc.allStrings[1], TextOf(label));
	}
}
