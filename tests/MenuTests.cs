using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TrainingLoadsTheMissionProgressCallsForAndSavesItWhenSurvived()
	{
		Load("menu");
		PlayerPrefs.SetInt("Mission", 1);
		Press("TrainingManager.StartTraining");
		// With one mission done, training opens frozen on the mission 2 briefing; Roger unfreezes
		// it.
		Assert.Equal(("training1", 0f, 1f), (Application.loadedLevelName, Time.timeScale, Alpha("Training")));
		Press("MissionScript_2.Roger");
		Assert.Equal((1f, 0f), (Time.timeScale, Alpha("Training")));
		Hover();
		// Surviving 15 seconds completes the mission. Time stops, Panel shows, Mission becomes 2
		// and the achievement is reported only once.
		PlayerLoop.Run(15f);
		Assert.Equal((0f, 1f, 2), (Time.timeScale, Alpha("Panel"), PlayerPrefs.GetInt("Mission")));
		Assert.Equal(1, Count("achievement ACHIEVEMENT_ID_MISSION_2 100%"));
		Press("MissionControls.RetryMission");
		Press("MissionScript_2.Roger");
		// Dying on the retry shows Panel2 instead of Panel.
		FlyOff();
		Assert.Equal((0f, 1f), (Alpha("Panel"), Alpha("Panel2")));
		// The next buttons switch between the two training levels in either direction.
		Press("MissionControls.NextMission2");
		Assert.Equal("training2", Application.loadedLevelName);
		Press("MissionControls.NextMission1");
		Assert.Equal("training1", Application.loadedLevelName);
		Press("MissionControls.FinishTutorial");
		// Finishing must restore timeScale, which the end panel left at 0.
		Assert.Equal(("menu", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void MenuShowsMissionProgressUnlocksGameModesAtThreeAndDelPrefsResets()
	{
		Load("menu");
		TutorialHandler menu = Get<TutorialHandler>("TutorialHandler");
		PlayerPrefs.SetInt("Mission", 2);
		// The label and the mode panels follow the stored Mission count on each frame, not only at
		// load.
		PlayerLoop.Frame();
		Assert.Equal(("2/3 missions completed", false, true), (menu.mission_number.text, menu.GameModes.activeInHierarchy, menu.TutorialMode.activeInHierarchy));
		PlayerPrefs.SetInt("Mission", 3);
		PlayerLoop.Frame();
		Assert.Equal((true, false), (menu.GameModes.activeInHierarchy, menu.TutorialMode.activeInHierarchy));
		// DelPrefs resets the count to 0, which hides the game modes again.
		Press("TrainingManager.DelPrefs");
		Assert.Equal(("0/3 missions completed", false), (menu.mission_number.text, menu.GameModes.activeInHierarchy));
	}

	[Fact]
	public void SettingsButtonOpensAndClosesTheSettingsPanel()
	{
		Load("menu");
		// Opening settings must also hide PanelGame, so it is shown first.
		Get<CanvasGroup>("PanelGame").alpha = 1;
		Press("MenuSettingsButton.OnClickSettings");
		Assert.Equal((1f, 0f, 0f), (Alpha("PanelMenu"), Alpha("PanelButtons"), Alpha("PanelGame")));
		Press("MenuSettingsButton.OnClickSettings");
		Assert.Equal((0f, 1f), (Alpha("PanelMenu"), Alpha("PanelButtons")));
	}

	[Fact]
	public void MuteTogglesVolumeStateAndIconSoundHandlerAppliesItAndMusicPlaysOnce()
	{
		Load("menu");
		Image icon = Get<Image>("Button-sounds");
		// Pressing Mute flips volume, stored state and icon together.
		Assert.Equal((0f, "menu-sound-3"), (AudioListener.volume, icon.sprite.name));
		Press("MuteSoundsHandler.Mute");
		Assert.Equal((1f, 1, "menu-sound-1"), (AudioListener.volume, PlayerPrefs.GetInt("music_on_off_state"), icon.sprite.name));
		// On reload the stored state wins over the volume left at 0.
		AudioListener.volume = 0;
		Load("menu");
		Assert.Equal(1f, AudioListener.volume);
		PlayerLoop.Run(2f);
		// Two menu loads so far, and the music played once for each.
		Assert.Equal(2, Count("PlayOneShot menu-music"));
	}

	[Fact]
	public void RateUsShowsAfterDeathOnTheFifthGameInsteadOfGameOver()
	{
		// The counter at 3 makes the next game the fourth, with no prompt; the fifth shows Rate Us
		// in place of the game over panel.
		PlayerPrefs.SetInt("RateCounter", 3);
		Play("ranked");
		FlyOff();
		Assert.Equal((0f, 1f), (Alpha("Panel-RateUs"), Alpha("Panel")));
		Play("ranked");
		FlyOff();
		Assert.Equal((1f, 0f), (Alpha("Panel-RateUs"), Alpha("Panel")));
		// Later hides the prompt without setting NeverRate; Never sets it to 1.
		Press("RateUsInGame.Later");
		Assert.Equal((0f, 1f, 0), (Alpha("Panel-RateUs"), Alpha("Panel"), PlayerPrefs.GetInt("NeverRate")));
		Press("RateUsInGame.Never");
		Assert.Equal(1, PlayerPrefs.GetInt("NeverRate"));
		PlayerPrefs.SetInt("NeverRate", 0);
		Press("RateUsInGame.GoToSite");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dravitra.game", Printed);
		// After GoToSite the prompt stays away even on a count that brought it before.
		PlayerPrefs.SetInt("RateCounter", 4);
		Play("ranked");
		FlyOff();
		Assert.Equal((0f, 1f), (Alpha("Panel-RateUs"), Alpha("Panel")));
	}

	[Fact]
	public void IntroFadesToTheMenuAfterTheAnimation()
	{
		Load("intro");
		// The fader stays clear for about 3 s, fades during the next second, and the menu is
		// loaded by 6.4 s.
		PlayerLoop.Run(2.9f);
		Assert.Equal(("intro", 0f), (Application.loadedLevelName, Get<Image>("Fader - full screen").color.a));
		PlayerLoop.Run(1f);
		Assert.InRange(Get<Image>("Fader - full screen").color.a, 0.1f, 0.97f);
		PlayerLoop.Run(2.5f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
