// The host's part that Unity plays in the game: it builds each scene from the object names that the
// scripts look up, hands typed input on, runs frames and prints the screen. Each line of standard
// input is one input, then one frame.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly string[] MainMenu = { "Panel_MainMenu", "Panel_Quit", "Button_StartGame", "Button_MusicOn", "Button_MusicOff", "Button_SoundOn", "Button_SoundOff", "Button_MoreGames", "Button_RateUs", "Button_privacypolicy", "Button_Yes", "Button_No" };
	static readonly string[] LevelSelect = { "Text_Loading", "Image_LoadingBar", "Button_Level1", "Button_Level2", "Button_Level3", "Image_Level2Locked", "Image_Level3Locked" };

	// The loaded scene's script: GCMainMenu, GCLevelSelect or a level's BulletsShot.
	public static MonoBehaviour script;

	public static void Main()
	{
		Open();
		Show();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Play(line);
	}

	// Opens MainMenu, with the analytics plug-in's object kept through every scene.
	public static void Open()
	{
		Application.quit = false;
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		Load("MainMenu");
	}

	public static void Load(string scene)
	{
		GameObject.scene.Clear();
		MonoBehaviour.coroutines.Clear();
		Application.levelDue = null;
		foreach (string name in scene == "MainMenu" ? MainMenu : scene == "LevelSelect" ? LevelSelect : new[] { "GUIText_Shots" })
		{
			GameObject go = new GameObject(name);
			if (name.StartsWith("Button"))
				go.AddComponent<Button>();
			if (name == "Image_LoadingBar")
				go.AddComponent<Image>();
			if (name == "GUIText_Shots")
				go.AddComponent<GUIText>();
		}
		GameObject main = new GameObject(scene);
		main.AddComponent<AudioSource>();
		if (scene == "MainMenu")
			script = main.AddComponent<GCMainMenu>();
		else if (scene == "LevelSelect")
			script = main.AddComponent<GCLevelSelect>();
		else
		{
			BulletsShot shots = main.AddComponent<BulletsShot>();
			shots.GOShotsGuiText = GameObject.Find("GUIText_Shots");
			script = shots;
		}
		script.Call("Start");
	}

	// One input, then one frame. A button is clicked shown or hidden, unless it is not interactable.
	public static void Play(string line)
	{
		GameObject go = GameObject.scene.Find(g => g.name == line);
		Button button = go ? go.GetComponent<Button>() : null;
		if (line == "Escape")
			Input.down = KeyCode.Escape;
		else if (button && !button.interactable)
			Console.WriteLine(line + " is locked");
		else if (button && script is GCMainMenu menu)
			menu.FncBtnPress(button);
		else if (button)
			script.Call(line.Substring(7));
		else if (script is BulletsShot shots && line.StartsWith("Spiders ") && int.TryParse(line.Substring(8), out int killed))
			shots.SpidersInScene(killed);
		else if (line != "" && !(script is BulletsShot && script.Call("TotalBulletsFired" + line)))
			Console.WriteLine(line + " is not known");
		Frame();
	}

	public static void Frame()
	{
		script.Call("Update");
		MonoBehaviour.StepCoroutines();
		Input.down = KeyCode.None;
		Application.EndFrame();
		if (Application.levelDue != null)
			Load(Application.levelDue);
		Show();
	}

	static void Show()
	{
		Console.WriteLine("--");
		foreach (GameObject go in GameObject.scene)
		{
			if (!go.activeSelf)
				continue;
			Button button = go.GetComponent<Button>();
			Image image = go.GetComponent<Image>();
			GUIText text = go.GetComponent<GUIText>();
			AudioSource music = go.GetComponent<AudioSource>();
			BulletsShot shots = go.GetComponent<BulletsShot>();
			Console.WriteLine(go.name + (button && !button.interactable ? " (locked)" : "") + (image ? " fill " + image.fillAmount : "") + (text ? ": " + text.text : "") + (music && music.isPlaying ? " (music playing)" : "") + (shots ? ", spiders killed: " + shots.SpidersKilled : ""));
		}
	}
}
