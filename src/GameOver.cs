/*
 * Runs the result screen. It reads the "GameOver" preference to show a complete or fail badge,
 * updates level unlock progress and decides when to ask for a rating. Each button handler plays a
 * click, shows the loading panel and loads a scene. OnNext first advances "level", so the gameplay
 * scene opens the following level.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOver : MonoBehaviour {
	public GameObject restart2;
	public GameObject rateUsDialog;
	public GameObject Loading;
	public AudioClip ClickSound;

	void Awake()
	{
		MoPubAds.hideBanner(false);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
	}

	// Use this for initialization
	void Start () 
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		GameStatus ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void GameStatus()
	{
		if (PlayerPrefs.GetString ("GameOver").Contains ("LevelComplete")) {

			// Unlocks one more level only when the finished level is the highest unlocked one, so
			// replaying an earlier level unlocks nothing.
			if(PlayerPrefs.GetInt("level")==PlayerPrefs.GetInt("UnlockedLevel")){
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			GameObject.Find ("Tag").GetComponent<Image> ().sprite = Resources.Load <Sprite> ("2D/Complete");
			// After level 10, the Next button is hidden and only the alternate restart is offered.
			if (PlayerPrefs.GetInt ("level") == 10) {
				GameObject.Find ("Restart_1").SetActive (false);
				GameObject.Find ("Next").SetActive (false);
				restart2.SetActive (true);
			}
			// CallRU counts completions, and both branches add one (0→1→2→3). At 3, CallRateUs
			// resets the count to 0 only if the player has not reviewed. Otherwise the count keeps
			// rising past 3, and the dialog is not offered again.
			if(PlayerPrefs.GetInt("CallRU")==0)
			{
				PlayerPrefs.SetInt("CallRU",1);
			}
			else
			{
				PlayerPrefs.SetInt("CallRU",PlayerPrefs.GetInt("CallRU")+1);
			}
			if(PlayerPrefs.GetInt("CallRU")==3)
			{
				CallRateUs ();
			}
		}
		else if (PlayerPrefs.GetString("GameOver").Contains ("LevelFail")) 
		{
			GameObject.Find ("Tag").GetComponent<Image> ().sprite = Resources.Load <Sprite> ("2D/Fail");
			GameObject.Find ("Restart_1").SetActive (false);
			GameObject.Find ("Next").SetActive (false);
			restart2.SetActive (true);
		}
	}

	public void OnHome()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		Loading.SetActive(true);
		Application.LoadLevel(1);
	
	}
	public void OnRestart()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		Loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	
	public void OnNext()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		Loading.SetActive(true);
		PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);
		Application.LoadLevel("GamePlay");
	}

	public void OnFeedback()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		AGameUtils.SendFeedbackMail ();
		rateUsDialog.SetActive(false);
	}
	public void OnReview()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		AGameUtils.rateUsLink ();
		PlayerPrefs.SetInt("RateUs",1);
		rateUsDialog.SetActive(false);
	}
	public void OnCross()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);	
		rateUsDialog.SetActive(false);
	}
	void CallRateUs()
	{
		if (PlayerPrefs.GetInt ("RateUs") == 0) 
		{		
			rateUsDialog.SetActive (true);
			PlayerPrefs.SetInt("CallRU",0);
		}
	}
}
