/*
 * Checks the game's calls into Play Games, Facebook, interstitial ads, the house advert and the
 * stats upload by driving the menu, ranked, training and test scenes. Results are read from the
 * Printed log, PlayerPrefs and sign-in state, with log-line counts showing each report or ad fires
 * the expected number of times.
 */
using Facebook;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void RankedReportsScoreAchievementsOnceAndTheLeaderboardOnceAfterDeath()
	{
		Load("menu");
		Play("ranked");
		Hover();
		// 17.5 s lets the score pass 10 but not 25, so only the first score achievement is
		// reported, and once despite many frames above 10.
		PlayerLoop.Run(17.5f);
		Assert.Equal(1, Count("achievement ACHIEVEMENT_ID_SCORE_10 100%"));
		Assert.Equal(0, Count("ACHIEVEMENT_ID_SCORE_25"));
		FlyOff();
		PlayerLoop.Run(1f);
		// The final score of 11 reaches the leaderboard once, a second after death.
		Assert.Equal(1, Count("score 11 on LEADERBOARD_ID_PLACEHOLDER"));
	}

	[Fact]
	public void MenuPlayGamesButtonsSignOutAndInAndShowBoardsSigningInFirst()
	{
		Load("menu");
		// The scene starts signed in, so the login button first signs out and then signs back in.
		Levels.Click("PlayServicesButtons.ClickLogin");
		Assert.False(Social.localUser.authenticated);
		Levels.Click("PlayServicesButtons.ClickLogin");
		Assert.True(Social.localUser.authenticated);
		foreach (string button in new[] { "ClickLeaderBoard", "ClickAchievement" })
		{
			// Each board button is pressed while signed out, so it must sign in before opening its
			// UI.
			Levels.Click("PlayServicesButtons.ClickLogin");
			Levels.Click("PlayServicesButtons." + button);
			Assert.True(Social.localUser.authenticated);
		}
		Assert.Contains("leaderboard UI LEADERBOARD_ID_PLACEHOLDER", Printed);
		Assert.Contains("achievements UI", Printed);
	}

	[Fact]
	public void FacebookShareLogsInThenPostsTheScore()
	{
		Play("ranked");
		Score score = Get<Score>("Score");
		score.LastScore = 42;
		Assert.False(FB.IsLoggedIn);
		// Sharing while logged out must log in first, then post a feed entry carrying LastScore.
		score.postScoreOnFacebook();
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("FB: feed post https://social.example/gravitygame", Printed);
		Assert.Contains("posted: Check out this amazing game, My Score: 42", Printed);
	}

	[Fact]
	public void InterstitialsAreDueOnTheFourthGameOrAtScoreTwentyWithMobileCoreFallbackAndEveryThirdTrainingDeath()
	{
		Load("menu");
		// With the counter at 2, the next game raises it to 3 without an ad; the game after shows
		// one and resets it to 0.
		PlayerPrefs.SetInt("AdCounter", 2);
		Play("ranked");
		FlyOff();
		Assert.Equal(0, Count("interstitial shown"));
		Play("ranked");
		FlyOff();
		Assert.Equal((1, 0), (Count("AdMob: interstitial shown"), PlayerPrefs.GetInt("AdCounter")));

		Play("ranked");
		Hover();
		// A 28.8 s run reaches a score of 20, which shows an ad although the game counter is not
		// due.
		PlayerLoop.Run(28.8f);
		FlyOff();
		Assert.Equal(2, Count("AdMob: interstitial shown"));

		// With AdMob reporting no fill, the due fourth game falls back to the other network and
		// the counter stays at 4.
		InterstitialAd.NoFill = true;
		Get<ReklamaCombo>("Reklama").preloadAdmob();
		PlayerPrefs.SetInt("AdCounter", 3);
		Play("ranked");
		FlyOff();
		Assert.Equal((1, 4), (Count("MobileCore: interstitial shown"), PlayerPrefs.GetInt("AdCounter")));

		InterstitialAd.NoFill = false;
		Get<ReklamaCombo>("Reklama").preloadAdmob();
		// Training keeps its own counter: the first two deaths show nothing, and the third shows
		// an ad and resets TutorialAdCounter to 0.
		for (int death = 1; death <= 3; death++)
		{
			Assert.Equal(2, Count("AdMob: interstitial shown"));
			Load("training");
			Levels.Click("MissionScript_1.Roger");
			FlyOff();
		}
		Assert.Equal((3, 0), (Count("AdMob: interstitial shown"), PlayerPrefs.GetInt("TutorialAdCounter")));
	}

	[Fact]
	public void HouseAdvertFromTheServerIsScaledShownWithACountdownAndLinksToTheStore()
	{
		Load("menu");
		// The house advert appears about 2.5 s into the menu, with a scaled image and a
		// three-second close timer.
		PlayerLoop.Run(2.5f);
		Assert.Same(GameObject.Find("Canvas").transform, GameObject.Find("Advertisement - full screen").transform.parent);
		Sprite image = Get<Image>("Ad image button").sprite;
		Assert.Equal((1186, 989), (image.texture.width, image.texture.height));
		Assert.Equal("3", Get<Text>("Close Timer").text);
		PlayerLoop.Run(3f);
		Assert.Null(GameObject.Find("Close Timer"));
		Levels.Click("Ad image button");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.spacegame", Printed);
		Levels.Click("Close Ad Button");
		PlayerLoop.Frame();
		Assert.Null(GameObject.Find("Advertisement - full screen"));
		Assert.False(Get<ReklamaCombo>("Reklama").AdVisible);
	}

	[Fact]
	public void DeviceStatsReachTheWebServer()
	{
		Load("menu");
		// The upload answers asynchronously, so frames run until the response is logged, giving up
		// after 60.
		for (int frame = 0; frame < 60 && !Printed.Contains("WWW Ok!"); frame++) PlayerLoop.Frame();
		Assert.Contains("WWW Ok!: OK", Printed);
		Assert.Contains("stats server over TLS: imei=" + SystemInfo.deviceUniqueIdentifier, Printed);
		foreach (string field in new[] { "phoneModel=", "email=", "packageName=com.dravitra.game", "country=", "referal=" })
			Assert.Contains("stats server over TLS: " + field, Printed);
	}

	[Fact]
	public void PlayGamesTestMenuSignsInReportsIncrementsPostsAndSignsOut()
	{
		Load("gpg");
		// Unlock is pressed once while signed out and once after logging in, so a single report
		// shows it needs a session.
		foreach (string label in new[] { "Sign Out", "Unlock Achievement", "Log In", "Unlock Achievement",
			"Press 5more times to unlock incremental acheivment", "Post your 1000 points to the leaderboard" })
		{
			PlayerLoop.ClickGUI(label);
			PlayerLoop.Frame();
		}
		Assert.Equal(1, Count("achievement ACHIEVEMENT_ID_PLACEHOLDER 100%"));
		Assert.Contains("INCREMENTAL_ACHIEVEMENT_ID_PLACEHOLDER +5 steps", Printed);
		Assert.Contains("score 1000 on LEADERBOARD_ID_PLACEHOLDER", Printed);
		Assert.Contains("leaderboard UI LEADERBOARD_ID_PLACEHOLDER best 1000", Printed);
		PlayerLoop.ClickGUI("Sign Out");
		PlayerLoop.Frame();
		Assert.False(Social.localUser.authenticated);
	}
}
