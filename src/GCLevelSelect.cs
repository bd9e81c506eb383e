/*
 * Runs the level-select screen. Awake finds its UI objects by name, then plays or stops this
 * object's music from the saved setting. It also resets the chosen level to 1 and "Day", and
 * enables the Level 2 and Level 3 buttons only when their saved flag is 1. Each level button shows
 * an interstitial ad and requests the next one, stores its level number and type in PlayerPrefs,
 * and starts an async scene load that fills the loading bar every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GCLevelSelect : MonoBehaviour {
	private AsyncOperation async;
	GameObject GoText_Loading;
	Image LoadingBar;

	GameObject GoButton_Level2;
	GameObject GoButton_Level3;

	GameObject GoImage_Level2Locked;
	GameObject GoImage_Level3Locked;

	void Awake () 
	{
		// Time.timeScale is global and outlives scene loads, so it is set back to normal speed
		// here.
		Time.timeScale = 1f;
		GoText_Loading = GameObject.Find("Text_Loading");
		LoadingBar = GameObject.Find("Image_LoadingBar").GetComponent<Image>();

		GoButton_Level2 = GameObject.Find("Button_Level2");
		GoButton_Level3 = GameObject.Find("Button_Level3");

		GoImage_Level2Locked = GameObject.Find("Image_Level2Locked");
		GoImage_Level3Locked = GameObject.Find("Image_Level3Locked");

		// The loading text is found before it is hidden because GameObject.Find skips inactive
		// objects; the level buttons later show it again through this stored reference.
		GoText_Loading.SetActive(false);

		// An unset key reads 0 and so stops the music; values other than 1 or 0 leave it as it is.
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
		}
		else if(PlayerPrefs.GetInt("Music") == 0)
		{
			this.gameObject.GetComponent<AudioSource>().Stop();
		}

		PlayerPrefs.SetInt("LevelNumber",1);
		PlayerPrefs.SetString("LevelType","Day");

		// Only the value 1 unlocks the level; any other value, including an unset key that reads
		// 0, keeps the button disabled and the lock image shown.
		if(PlayerPrefs.GetInt("Level2Locked") == 1)
		{
			GoButton_Level2.GetComponent<Button>().interactable = true;
			GoImage_Level2Locked.SetActive(false);
		}
		else
		{
			GoButton_Level2.GetComponent<Button>().interactable = false;
			GoImage_Level2Locked.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level3Locked") == 1)
		{
			GoButton_Level3.GetComponent<Button>().interactable = true;
			GoImage_Level3Locked.SetActive(false);
		}
		else
		{
			GoButton_Level3.GetComponent<Button>().interactable = false;
			GoImage_Level3Locked.SetActive(true);
		}
	}

	void Start () 
	{
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Update () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}
		
	public void Level1()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);

		PlayerPrefs.SetInt("LevelNumber",1);
		PlayerPrefs.SetString("LevelType","Day");

		StartCoroutine(LevelLoading("Level1_CityLP_Day"));
		GoText_Loading.SetActive(true);
	}

	public void Level2()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);

		PlayerPrefs.SetInt("LevelNumber",2);
		PlayerPrefs.SetString("LevelType","Day");

		StartCoroutine(LevelLoading("Level2_ResidentialLP_Day"));
		GoText_Loading.SetActive(true);
	}

	public void Level3()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);

		PlayerPrefs.SetInt("LevelNumber",3);
		PlayerPrefs.SetString("LevelType","Day");

		StartCoroutine(LevelLoading("Level3_DestroyedCity"));
		GoText_Loading.SetActive(true);
	}

	IEnumerator LevelLoading(string levelName)
	{
		// The load runs in the background while this scene keeps updating, so the bar can be
		// redrawn.
		async = Application.LoadLevelAsync(levelName);

		while( !async.isDone )
		{
			// Progress runs from 0 to 1, so a progress of 0.45 fills 45% of the bar image; the
			// loop yields once per frame until the new scene replaces this one.
			LoadingBar.fillAmount = async.progress;
			Debug.Log(async.progress);

			yield return null;
		}
	}
}
