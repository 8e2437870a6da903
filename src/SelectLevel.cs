/*
 * Drives a level-select screen whose state is the 1-based currentSelectedLevel. Start reads the
 * unlocked-level count from PlayerPrefs into GameConstants.levelUnlockedNo. The button handlers
 * change the selection, and UpdateLevelImages then refreshes the preview sprite, the number
 * sprite, the button highlight, the locks and the objective text. PlayButtonAction compares the
 * selection against the unlocked count and either shows the lock dialog or saves the choice and
 * loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectLevel : MonoBehaviour {
	
	public Sprite[] LevelImages;
	public Sprite[] images2;
	
	public Image[] levelButtons;
	public Image[] locksPerLevelButton;
	public Image mainImage;
	public Image lockImage;
	public Image levelNumber;
	
	public GameObject lockDialouge;
	public GameObject loading;
	private int LevelNo;
	
	
	public Text objectiveText;
	
	public AudioSource asCLick ;
	
	public static int BackToTruckSelectionCheck;
	
	/// <summary>
	/// 1-based, so it indexes LevelImages, images2 and levelButtons as currentSelectedLevel - 1.
	/// </summary>
	private int currentSelectedLevel = 1;
	
	void OnEnable()
	{
		// Runs on every enable, so the ad is loaded and shown each time this screen becomes
		// active.
		MoPubAds.hideBanner(false);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);
	}

	void Start () {
		BackToTruckSelectionCheck=0;
		// GetInt gives 0 for a missing key, so on first run 1 is stored and level 1 is playable.
		if(PlayerPrefs.GetInt("UnlockedLevel")==0)
		{
			PlayerPrefs.SetInt("UnlockedLevel",1);
			GameConstants.levelUnlockedNo = PlayerPrefs.GetInt("UnlockedLevel");
		}
		else
		{
			GameConstants.levelUnlockedNo = PlayerPrefs.GetInt("UnlockedLevel");
		}
		
		// SelectGameLevel already calls UpdateLevelImages, so the next line refreshes the screen a
		// second time.
		SelectGameLevel(1);
		UpdateLevelImages();
	}

	// Update is called once per frame
	void Update () {
		
		Debug.Log("levelUnlockedNo"+GameConstants.levelUnlockedNo+"levelNo"+LevelNo);
		
	}
	
	/// <summary>
	/// This method and Left/RightButton set LevelNo, which PlayButtonAction checks.
	/// </summary>
	public void SelectGameLevel(int level){
		currentSelectedLevel = level ;
		asCLick.Play();
		LevelNo=currentSelectedLevel;
		UpdateLevelImages();
	}
	
	
	void disableLocksForUnlockedLevels()
	{
		// Hides locks on the first levelUnlockedNo buttons; beating the last level unlocks one past
		// them. Locks are never re-shown here.
		for(int i=0;i<GameConstants.levelUnlockedNo && i<locksPerLevelButton.Length;i++)
		{
			locksPerLevelButton[i].gameObject.SetActive(false);
		}

	}
	
	public void PlayButtonAction(){
		asCLick.Play();
		// For example, with 3 levels unlocked, LevelNo 4 opens the lock dialog, while LevelNo 3
		// loads the game.
		if(LevelNo>GameConstants.levelUnlockedNo)
		{
			lockDialouge.SetActive(true);
			Debug.Log("Inside Lock"+levelNumber);
		}
		else
		{
			loading.SetActive(true);
			// The chosen level is written and saved before the scene load, so the GamePlay scene
			// can read it under "level".
			PlayerPrefs.SetInt ("level", LevelNo);
			PlayerPrefs.Save();
			Application.LoadLevel("GamePlay");
			Debug.Log("Outside Lock");
			
		}
	}
	
	
	public void backButtonAction()
	{
		asCLick.Play();
		// The static flag stays set across the scene load until Start resets it to 0.
		Debug.Log("Backkkkkkkk");
		BackToTruckSelectionCheck=1;
		Application.LoadLevel("MainMenu");
		
	}
	
	
	void UpdateLevelImages(){
		Debug.Log("updating images number:"+currentSelectedLevel);
		// The length checks only cover empty arrays, so a non-empty array needs at least
		// currentSelectedLevel entries.
		if(LevelImages.Length >0){
			mainImage.sprite = LevelImages[currentSelectedLevel -1 ];
		}
		if(images2.Length >0){
			levelNumber.sprite = images2[currentSelectedLevel -1 ];
		}
		if(lockImage != null){
			lockImage.gameObject.SetActive(true);
		}
		
		// Every button is reset to white first, so only the selected button stays gray.
		foreach(Image levelButton in levelButtons){
			levelButton.color = Color.white;
		}
		levelButtons[currentSelectedLevel - 1 ].color = Color.gray;
		
		disableLocksForUnlockedLevels();
		
		if(objectiveText != null)
		{
			ObjectiveTextUpdateAccordingToLevel();
		}
			
	}
	public void LeftButton(){
		asCLick.Play();
		
		// Stops at 1, so pressing Left on level 1 keeps level 1.
		if(currentSelectedLevel > 1){
			currentSelectedLevel -- ;
		}
		LevelNo=currentSelectedLevel;
		UpdateLevelImages();
	}
	public void RightButton(){
		asCLick.Play();
		// The upper bound comes from LevelImages; with 10 images, Right stops at 10.
		if(currentSelectedLevel < LevelImages.Length){
			currentSelectedLevel ++;
		}
		LevelNo=currentSelectedLevel;
		UpdateLevelImages();
	}
	
	public void LockedOkButton(){
		asCLick.Play();
		lockDialouge.SetActive(false);
	}
	
	/// <summary>
	/// Loads a scene by its build index rather than by name.
	/// </summary>
	public void LoadLevel(int num)
	{
		Application.LoadLevel(num);
	}
	
	public void ObjectiveTextUpdateAccordingToLevel()
	{
		// Levels outside 1–10 hit the default case and leave the previous text in place.
		switch (currentSelectedLevel)
		{
		case 1:
			objectiveText.text = "-Park Drill";
			break;
		case 2:
			objectiveText.text = "-Park Drill \n-Drill 1 Stone";
			break;
		case 3:
			objectiveText.text = "-Park Crusher \n-Drill 3 Stone";
			break;
		case 4:
			objectiveText.text = "-Park Crusher \n-Drill 5 Stone";
			break;
		case 5:
			objectiveText.text = "-Use Crane \n Place Block";
			break;
		case 6:
			objectiveText.text = "-Use Truck \n Deliver Block";
			break;
		case 7:
			objectiveText.text = "-Use Crane \n Lift Blocks \n Transport Block";
			break;
		case 8:
			objectiveText.text = "-Use bulldozer";
			break;
		case 9:
			objectiveText.text = "-Use Roller";
			break;
		case 10:
			objectiveText.text = "-Use Roller";
			break;
		default:
			break;
		}
		

	}
	
}
