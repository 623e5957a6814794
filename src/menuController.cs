using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

// this function is used in ******* levels ****** and ***home panel***
public class menuController : MonoBehaviour {
	/// <summary>
	/// Home menu controller: panel switching, sound and control-mode display, level unlocks and
	/// level loading.
	/// </summary>
	public GameObject loadingImage;
	public GameObject playbtnpannel;
	public GameObject settingDg;
	public GameObject helpDg;
	public GameObject quitDg;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject steeringBtn;
	public GameObject buttonsBtn;
	public GameObject tiltBtn;
	public GameObject levelSelectionDg;
	public GameObject[] mylocks;
	public GameObject lockButton2;
	public GameObject lockButton3;
	public GameObject lockButton4;
	public GameObject lockButton5;
	public GameObject lockButton6;
	public GameObject lockButton7;
	public GameObject lockButton8;
	public GameObject lockButton9;
	public GameObject lockButton10;

	//bool type variable to hold the value of current panel
	private bool isQuit;
	private bool isHelp;
	private bool isSetting;
	private bool isLevelSelection;
			

    // Use this for initialization
    void Start () {
        // Keeps the screen awake for the whole session.
        AdsManager.Instance.showBanner();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //at the start this boolean must be false so that no panel is on when ur home screen comes
        isLevelSelection = false;

		//when ur game starts first function need to call is gotoMainpage to sho home screen
		gotoMainPage ();

		// Highlights the saved control mode in green; if no mode is saved, no button is
		// highlighted.
		greenColor ();
		// A missing volume key reads as 0, so a first launch starts muted.
		if (PlayerPrefs.GetInt ("volume") == 1) {
			AudioListener.volume = 1;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("volume") == 0) {
			AudioListener.volume = 0;
			soundOn.SetActive(false);
			soundOff.SetActive(true);

		}
		// The count of completed levels hides that many locks from the start of the array, so
		// mylocks must be ordered by level.
		for(int i = 0; i< mylocks.Length; i++){
			if(PlayerPrefs.GetInt("levelComplete2") > i){
					mylocks[i].SetActive(false);
			}
				
		}



	}
	
	// Update is called once per frame
	void Update () {
		//this function listen button back in devices and show quit Dialoge when back is used from having play screen
		if(Input.GetKeyDown(KeyCode.Escape) && playbtnpannel.activeSelf)
		{
			// Only reacts while the play panel is shown; a second Back press with the quit dialog
			// open returns to the main page instead.
			AdsManager.Instance.Levelquit();
			isQuit = !isQuit;
			if(isQuit)
			{
				quitDg.SetActive(true);
			}
			else
			{
				gotoMainPage();
			}

		}

	}

	public void playButton()
	{
		isLevelSelection = true;
		playbtnpannel.SetActive (false);
		levelSelectionDg.SetActive (true);

    }

	public void settingButton()
	{
		isSetting =  true;
		settingDg.SetActive (true);
		levelSelectionDg.SetActive (false);
	}
	public void helpButton()
	{
		isHelp = true;
		helpDg.SetActive (true);
        AdsManager.Instance.hideBanner();
	}

	public void moreButton()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

    public void Dirtcar()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dirtcar");
    }
    public void Gunship()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunship");
    }
    public void Aeroplane()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.aeroplane");
    }
    public void FlyingCar()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyingcar");
    }
    
	private void greenColor()
	{
		if (PlayerPrefs.GetString ("mode") == "buttons") {
			buttonsBtn.GetComponent<Image>().color = Color.green;
			steeringBtn.GetComponent<Image>().color = Color.white;
			tiltBtn.GetComponent<Image>().color = Color.white;
		}
		if (PlayerPrefs.GetString ("mode") == "tilt") {
			tiltBtn.GetComponent<Image>().color = Color.green;
			steeringBtn.GetComponent<Image>().color = Color.white;
			buttonsBtn.GetComponent<Image>().color = Color.white;
		}
		if (PlayerPrefs.GetString ("mode") == "steering") {
			steeringBtn.GetComponent<Image>().color = Color.green;
			buttonsBtn.GetComponent<Image>().color = Color.white;
			tiltBtn.GetComponent<Image>().color = Color.white;
		}

	}

	// The settings dialog's control-mode buttons save the mode that levels read.
	public void steeringButton()
	{
		PlayerPrefs.SetString ("mode", "steering");
		greenColor ();
	}
	public void buttonsButton()
	{
		PlayerPrefs.SetString ("mode", "buttons");
		greenColor ();
	}
	public void tiltButton()
	{
		PlayerPrefs.SetString ("mode", "tilt");
		greenColor ();
	}

	/// <summary>
	/// Named after the icon being pressed: tapping the "on" icon mutes and saves volume 0.
	/// </summary>
	public void soundOnButton()
	{
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("volume", 0);
		soundOn.SetActive (false );
		soundOff.SetActive (true);
	}

	/// <summary>
	/// Tapping the "off" icon unmutes and saves volume 1.
	/// </summary>
	public void soundOffButton()
	{
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("volume", 1);
		soundOn.SetActive (true);
		soundOff.SetActive (false );
	}

	public void yesButton()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Resets every dialog and flag to the home state and re-syncs the sound icons with the saved
	/// volume, which is off when unset, as in Start.
	/// </summary>
	public void gotoMainPage()
	{
        AdsManager.Instance.showBanner();
        loadingImage.SetActive (false );
		settingDg.SetActive (false);
		levelSelectionDg.SetActive (false);
		helpDg.SetActive (false);
		quitDg.SetActive (false);

		isQuit = false;
		isHelp = false;
		isSetting = false;
		isLevelSelection = false;

		//checking the value of sound to toggle it
		if (PlayerPrefs.GetInt ("volume") == 0) {
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		}
	
		if ( PlayerPrefs.GetInt ("volume")  == 1) {
			soundOn.SetActive (true);
			soundOff.SetActive (false);
		}

	}

    /// <summary>
    /// Scene index is level number plus one, since scene 1 is the home menu. The loading image is
    /// shown after LoadLevel is called, while the current scene is still alive.
    /// </summary>
    public void level1_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(2);
        loadingImage.SetActive(true);
    }
    public void level2_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(3);
        loadingImage.SetActive(true);
    }
    public void level3_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(4);
        loadingImage.SetActive(true);
    }
    public void level4_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(5);
        loadingImage.SetActive(true);
    }
    public void level5_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(6);
        loadingImage.SetActive(true);
    }
    public void level6_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(7);
        loadingImage.SetActive(true);
    }

    public void level7_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(8);
        loadingImage.SetActive(true);
    }

    public void level8_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(9);
        loadingImage.SetActive(true);
    }
    public void level9_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(10);
        loadingImage.SetActive(true);
    }
    public void level10_Button()
    {
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.hideBanner();
        Application.LoadLevel(11);
        loadingImage.SetActive(true);
    }

    public void backbtn()
    {
        playbtnpannel.SetActive (true);
		levelSelectionDg.SetActive (false );

    }





}
