/*
 * Runs the main menu. Awake finds the panels and the on/off buttons by name, shows only the main
 * panel, and hides both "off" buttons. It also writes default values, with Music and Audio set to
 * 1, so every visit to this scene turns both back on. FncBtnPress is one handler shared by all the
 * menu buttons, and it chooses its action by the pressed button's GameObject name. The music and
 * sound cases swap which button of each pair is visible and store 1 or 0, and the level-select
 * screen reads that Music value to play or stop its own music.
 */
using UnityEngine;
using UnityEngine.UI;

public class GCMainMenu : MonoBehaviour {
	
	GameObject Panel_MainMenu;
	GameObject Panel_Quit;

	GameObject Button_MusicOn;
	GameObject Button_MusicOff;
	GameObject Button_SoundOn;
	GameObject Button_SoundOff;

	void Awake()
	{
		Panel_MainMenu = GameObject.Find("Panel_MainMenu");
		Panel_Quit = GameObject.Find("Panel_Quit");

		// Every object is found before any is hidden, because GameObject.Find does not return
		// inactive objects.
		Panel_MainMenu.SetActive(true);
		Panel_Quit.SetActive(false);

		Button_MusicOn = GameObject.Find("Button_MusicOn");
		Button_MusicOff = GameObject.Find("Button_MusicOff");

		Button_SoundOn = GameObject.Find("Button_SoundOn");
		Button_SoundOff = GameObject.Find("Button_SoundOff");

		Button_MusicOn.SetActive(true);
		Button_MusicOff.SetActive(false);

		Button_SoundOn.SetActive(true);
		Button_SoundOff.SetActive(false);

		PlayerPrefs.SetString("EnemyType","None");
		PlayerPrefs.SetString("LevelType","Day");

		PlayerPrefs.SetInt("Music",1);
		PlayerPrefs.SetInt("Audio",1);

		Time.timeScale = 1f;
	}

	void Start()
	{
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Update () 
	{
		// Escape only swaps panels here; quitting waits for the Yes button on the quit panel.
		if(Input.GetKey(KeyCode.Escape))
		{
			Panel_MainMenu.SetActive(false);
			Panel_Quit.SetActive(true);
		}
	}

	public void FncBtnPress(Button button)
	{
		// A button whose name matches none of these cases does nothing, so renaming a button in
		// the scene silently disables it.
		switch(button.name)
		{
		//	From Panel_MainMenu
		case "Button_StartGame":
			Application.LoadLevel("LevelSelect");
			break;

		case "Button_MusicOn":
			this.gameObject.GetComponent<AudioSource>().Play();
			Button_MusicOn.SetActive(true);
			Button_MusicOff.SetActive(false);
			PlayerPrefs.SetInt("Music",1);
			Debug.Log("Music is On: " + PlayerPrefs.GetInt("Music"));
			break;

		case "Button_MusicOff":
			Debug.Log("Music is Off");
			this.gameObject.GetComponent<AudioSource>().Stop();
			Button_MusicOn.SetActive(false);
			Button_MusicOff.SetActive(true);
			PlayerPrefs.SetInt("Music",0);
			Debug.Log("Music is Off: " + PlayerPrefs.GetInt("Music"));
			break;

		// The sound cases only store the Audio flag and swap buttons; no AudioSource on this
		// object is touched.
		case "Button_SoundOn":
			Button_SoundOn.SetActive(true);
			Button_SoundOff.SetActive(false);
			PlayerPrefs.SetInt("Audio",1);
			Debug.Log("Sound is On: " + PlayerPrefs.GetInt("Audio"));
			break;

		case "Button_SoundOff":
			Button_SoundOn.SetActive(false);
			Button_SoundOff.SetActive(true);
			PlayerPrefs.SetInt("Audio",0);
			Debug.Log("Sound is Off: " + PlayerPrefs.GetInt("Audio"));
			break;

		case "Button_MoreGames":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=QUADERIO+-+Top+Action+Games");
			break;

		case "Button_privacypolicy":
			Application.OpenURL("http://mellatro.example/privacy.html");
			break;


			//	From Panel_Quit
		case "Button_Yes":
			Application.Quit();
			break;

		case "Button_No":
			// The ad is shown first, and then the next one is requested so that one can be ready
			// for a later press.
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			Panel_MainMenu.SetActive(true);
			Panel_Quit.SetActive(false);
			break;

		case "Button_RateUs":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.quaderio.spider.city.strike.secret.defender");
			break;
		}
	}
}
