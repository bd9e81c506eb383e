// One class, so that the tests, which share the engine's static state, run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Captures everything written to the console, so the tests can check the stubs' printed lines:
	/// Debug.Log, analytics screens, opened URLs and Quit all end up here.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// PlayerPrefs lives in this file, so deleting it starts each test with no saved prefs,
		// where GetInt gives 0 and GetString gives an empty string.
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Host.Open();
	}

	/// <summary>
	/// Searches the scene list directly rather than through GameObject.Find, so inactive objects
	/// are found too and their activeSelf can be asserted false.
	/// </summary>
	static GameObject Get(string name) => GameObject.scene.Find(g => g.name == name);

	static bool Shown(string name) => Get(name).activeSelf;

	/// <summary>
	/// The object named after the scene is the one that carries that scene's AudioSource.
	/// </summary>
	static bool Music(string scene) => Get(scene).GetComponent<AudioSource>().isPlaying;

	[Fact]
	public void ShotsOfAllWeaponsShowAsPositiveTotalAndSpidersAreKept()
	{
		Host.Load("Level1_CityLP_Day");
		foreach (string input in new[] { "Deagle", "MP5KA4", "ShotGun", "GrenadeLauncher", "Rpg", "Rpg", "Spiders 3" })
			Host.Play(input);
		// Seven inputs but "6" is expected: only the six weapon inputs count as shots, and the
		// spider input goes to SpidersKilled instead.
		Assert.Equal("6", Get("GUIText_Shots").GetComponent<GUIText>().text);
		Assert.Equal(3, ((BulletsShot)Host.script).SpidersKilled);
	}

	[Fact]
	public void MainMenuOpensWithOnButtonsAndResetPrefs()
	{
		// Music 0 and timeScale 0 are set beforehand, so the assertion below can show that loading
		// the main menu sets both back to 1.
		PlayerPrefs.SetInt("Music", 0);
		Time.timeScale = 0f;
		Host.Load("MainMenu");
		Assert.True(Shown("Panel_MainMenu") && Shown("Button_MusicOn") && Shown("Button_SoundOn"));
		Assert.False(Shown("Panel_Quit") || Shown("Button_MusicOff") || Shown("Button_SoundOff"));
		Assert.Equal((1, 1, "None", "Day", 1f), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Audio"), PlayerPrefs.GetString("EnemyType"), PlayerPrefs.GetString("LevelType"), Time.timeScale));
		Assert.Contains("Analytics screen: Main Menu", output.ToString());
	}

	[Fact]
	public void MusicOffAndOnSwapsButtonsSavesPrefAndLevelSelectObeys()
	{
		Host.Play("Button_MusicOn");
		Assert.True(Music("MainMenu"));
		Host.Play("Button_MusicOff");
		Assert.False(Music("MainMenu") || Shown("Button_MusicOn"));
		Assert.True(Shown("Button_MusicOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		// With the Music pref at 0, the level select's music is expected to stay off.
		Host.Play("Button_StartGame");
		Assert.False(Music("LevelSelect"));
		Host.Play("Escape");
		Host.Play("Button_MusicOff");
		Host.Play("Button_MusicOn");
		Assert.True(Music("MainMenu") && Shown("Button_MusicOn"));
		Assert.False(Shown("Button_MusicOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Host.Play("Button_StartGame");
		Assert.True(Music("LevelSelect"));
	}

	[Fact]
	public void SoundOffAndOnSwapsButtonsAndSavesPref()
	{
		Host.Play("Button_SoundOff");
		Assert.True(Shown("Button_SoundOff") && !Shown("Button_SoundOn") && PlayerPrefs.GetInt("Audio") == 0);
		Host.Play("Button_SoundOn");
		Assert.True(Shown("Button_SoundOn") && !Shown("Button_SoundOff") && PlayerPrefs.GetInt("Audio") == 1);
	}

	[Fact]
	public void StartGameLoadsLevelSelect()
	{
		Host.Play("Button_StartGame");
		Assert.IsType<GCLevelSelect>(Host.script);
	}

	[Theory]
	[InlineData("Button_MoreGames", "Open URL: https://play.google.com/store/apps/developer?id=")]
	[InlineData("Button_RateUs", "Open URL: https://play.google.com/store/apps/details?id=")]
	[InlineData("Button_privacypolicy", "Open URL: http://mellatro.example/privacy.html")]
	public void LinkButtonOpensItsUrl(string button, string url)
	{
		Host.Play(button);
		Assert.Contains(url, output.ToString());
	}

	[Fact]
	public void EscapeShowsQuitPanelNoShowsAdAndReturnsYesQuits()
	{
		for (int i = 0; i < 2; i++)
		{
			Host.Play("Escape");
			Assert.True(Shown("Panel_Quit") && !Shown("Panel_MainMenu"));
			Host.Play("Button_No");
			Assert.True(Shown("Panel_MainMenu") && !Shown("Panel_Quit"));
		}
		// Split gives one more piece than there are matches, so the length minus 1 counts the ads.
		// The stub prints only when an ad was loaded, so two lines mean each No showed a fresh ad.
		Assert.Equal(2, output.ToString().Split("Interstitial ad shown").Length - 1);
		Host.Play("Button_Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void LevelSelectOpensOnlyLevelsWhoseLockedPrefIsOne()
	{
		// Level 2 opens because its pref is 1. Level 3 has no pref, reads as 0 and stays locked.
		// LevelNumber 3 is set so the check below shows it reset to 1.
		PlayerPrefs.SetInt("Level2Locked", 1);
		PlayerPrefs.SetInt("LevelNumber", 3);
		Host.Load("LevelSelect");
		Assert.True(Get("Button_Level2").GetComponent<Button>().interactable && !Shown("Image_Level2Locked"));
		Assert.False(Get("Button_Level3").GetComponent<Button>().interactable || !Shown("Image_Level3Locked"));
		Assert.False(Shown("Text_Loading"));
		Assert.Equal((1, "Day"), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetString("LevelType")));
	}

	[Fact]
	public void LevelButtonLoadsItsLevelWithTheBarFollowingAndLockedOneIsIgnored()
	{
		PlayerPrefs.SetInt("Level2Locked", 1);
		Host.Load("LevelSelect");
		Host.Play("Button_Level3");
		// Pressing a locked level's button starts no load.
		Assert.False(Shown("Text_Loading"));
		Host.Play("Button_Level2");
		Assert.True(Shown("Text_Loading"));
		Assert.Equal((2, "Day"), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetString("LevelType")));
		Assert.Contains("Interstitial ad shown", output.ToString());
		// An empty input presses no key and only runs a frame. One EndFrame rise takes the async
		// progress from 0 to 0.3, and the bar is expected to match it.
		Host.Play("");
		Assert.Equal(0.3f, Get("Image_LoadingBar").GetComponent<Image>().fillAmount);
		Host.Play("");
		// Further frames carry progress up to 0.9, then finish the load, so the level's scene
		// objects exist.
		Host.Play("");
		Assert.NotNull(Get("Level2_ResidentialLP_Day"));
	}

	[Fact]
	public void EscapeOnLevelSelectLoadsMainMenu()
	{
		Host.Load("LevelSelect");
		Host.Play("Escape");
		Assert.IsType<GCMainMenu>(Host.script);
	}
}
