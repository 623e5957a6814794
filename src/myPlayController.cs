/*
 * Runs one level: Start clears the static flags, shows the control panel for the saved mode and
 * starts a once-a-second countdown through dec. Update watches those flags and the car count, then
 * freezes time and shows one dialog with its ad, using firstTimeAd so each shows once. changeMode
 * swaps between car and plane at matching positions.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;


public class myPlayController : MonoBehaviour {
	public GameObject steeringControls;
	public GameObject buttonControls;
	/// <summary>
	/// Static so other scripts can read on-screen button state without a reference; Start clears
	/// them on each level.
	/// </summary>
	public static bool isRaceBtn;
	public static bool isBrakeBtn;
	public static bool isReverseBtn;
	public static bool isLeftBtn;
	public static bool isRightBtn;
	public GameObject pauseDg;
	public GameObject controllerDg;
	public GameObject levelCompleteDg;

	bool isPause;
	public int levelTime;
	public Text timerText;

	/// <summary>
	/// Gates the dialog blocks in Update so a dialog and its ad show once; only Start and
	/// resumeButton set it back to true.
	/// </summary>
	bool firstTimeAd;
	public GameObject gameOverDg;

	public GameObject playercar;
	public GameObject airPlane;

	//boolean which handles the states of car and aeroplane
	public static bool isCar;

	public static bool isLevelComplete = false;
	public static bool isGameOver = false;

	/// <summary>
	/// Static count of cars left to destroy, seeded from carToBeDestroy; zero or below completes
	/// the level.
	/// </summary>
	public static int no_of_cars;
	public int carToBeDestroy;
	public Text noOfCarsText;

	GameObject flight;
	public GameObject levelCompBtn;
	GameObject instruction;
	bool stopInst;

	void Awake(){

	}
	// Use this for initialization
	void Start () {
        AdsManager.Instance.hideBanner();


        Time.timeScale = 1f;
	flight = GameObject.Find ("Flight");
	instruction = GameObject.Find ("instruction");
	// On scene 2, the first level, the object named Flight stays hidden until all cars are
	// destroyed; other levels show it at once.
	if(Application.loadedLevel ==2){
	instruction.SetActive (false);
	flight.SetActive (false);
	stopInst = false;
	}
	else{
	flight.SetActive (true);
	instruction.SetActive (false);
	}
	levelCompBtn.SetActive (false);

	no_of_cars = carToBeDestroy;

	// Statics outlive scene loads, so each level start clears them here.
	isLevelComplete = false;
	isGameOver = false;
	playercar.SetActive (true);
	airPlane.SetActive (false);
	isCar = true;
	gameOverDg.SetActive (false);
	firstTimeAd = true;
	// dec first runs after one second and then every second; it pauses while Time.timeScale is 0.
	InvokeRepeating ("dec",1,1);
	levelCompleteDg.SetActive (false);
	isPause = false;
	controllerDg.SetActive (true);
	// With no mode saved yet, none of the three checks match and both panels keep their scene
	// state.
	if (PlayerPrefs.GetString ("mode") == "steering") {
			steeringControls.SetActive (true);
			buttonControls.SetActive (false);
	}
		if (PlayerPrefs.GetString ("mode") == "buttons") {
			steeringControls.SetActive (false);
			buttonControls.SetActive (true);
	}
		if (PlayerPrefs.GetString ("mode") == "tilt") {
			steeringControls.SetActive (false);
			buttonControls.SetActive (false);
		}
	isRaceBtn = false;
	isBrakeBtn = false;
	isReverseBtn = false;
	isLeftBtn = false;
	isRightBtn = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.D)){
			isLevelComplete = true;
		}

		// Clearing firstTimeAd here also blocks the level-complete block below, so game over wins
		// when both flags are set in the same frame.
		if (isGameOver && firstTimeAd) {
			controllerDg.SetActive (false);
			gameOverDg.SetActive (true);
			AdsManager.Instance.levelfailed ();
			AdsManager.Instance.showBanner();
			print ("over Ads");
			firstTimeAd = false;
			Time.timeScale = 0;
		}
		timerText.text = levelTime.ToString ();

		//this function enables pause of the game
		// With an end dialog shown, Escape does nothing, so it neither resumes the game nor
		// shows that dialog and its ad again.
		if(Input.GetKeyDown(KeyCode.Escape) && !isGameOver && !isLevelComplete)
		{



			// The first Escape pauses and the next one resumes; after pauseButton, isPause is
			// already true, so Escape resumes.
			isPause = !isPause;
			if(isPause && firstTimeAd)
			{
				AdsManager.Instance.Levelpaused ();
				AdsManager.Instance.showBanner();
				controllerDg.SetActive (false);
				pauseDg.SetActive(true);
				firstTimeAd = false;
				Time.timeScale = 0;

			}
			else
			{
				resumeButton();
			}

		}

		noOfCarsText.text = no_of_cars.ToString ();
		// Resetting no_of_cars to 1 keeps this block from running again, and cancelling dec stops
		// a later timeout from turning it into game over, since dec checks no_of_cars > 0.
		if (no_of_cars <= 0) {
			AdsManager.Instance.Levelcomplete ();
			AdsManager.Instance.showBanner();
			isLevelComplete = true;
			no_of_cars = 1;
			CancelInvoke("dec");
		
			// stopInst lets the first level's plane and instruction appear once; changeMode then
			// hides the instruction and shows levelCompBtn.
			if(Application.loadedLevel == 2 && !stopInst)    //for the first level only
			{
				flight.SetActive (true);
				levelCompBtn.SetActive (false);
				instruction.SetActive (true);
				stopInst = true;
			}
			if(Application.loadedLevel > 2){                   // after the level 1
				levelCompBtn.SetActive (false);
			}
		}



		// Reached from the zero count, a timeout with no cars left, key D or the finish trigger in
		// myCar.
		if ( isLevelComplete && firstTimeAd) {
			Time.timeScale = 0;
			firstTimeAd = false;
			controllerDg.SetActive (false);
			levelCompleteDg.SetActive (true);
			AdsManager.Instance.Levelcomplete ();
			AdsManager.Instance.showBanner();
			print ("complete Ads");
		}
			if (Input.GetKeyDown (KeyCode.G)) {
				changeMode();
			}
		}


	/// <summary>
	/// With the first level at scene 2, finishing scene 5 stores 4, and menuController then hides
	/// the first four entries of mylocks.
	/// </summary>
	public void loadeNextLevel(){
		// Counts the level just played as completed; replaying an earlier level unlocks nothing.
		PlayerPrefs.SetInt ("levelComplete2",Mathf.Max (PlayerPrefs.GetInt("levelComplete2"), Application.loadedLevel - 1));
		Application.LoadLevel(Application.loadedLevel +1);
       
       AdsManager.Instance.hideBanner();

    }


	// this method changes transforms state of cars and aeroplane

	public void changeMode(){
	if(Application.loadedLevel == 2){
			instruction.SetActive(false);
			levelCompBtn.SetActive(true);
	}

		isCar = !isCar;

			if(isCar){

				// The car is placed 0.627 below and 0.53 behind the plane, undoing the switch the
				// other way.
				playercar.transform.position = new Vector3
						(
						airPlane.transform.position.x,
						airPlane.transform.position.y-0.627f,
						airPlane.transform.position.z-0.53f
							);

				playercar.transform.eulerAngles = new Vector3 (
					airPlane.transform.eulerAngles.x,
					airPlane.transform.eulerAngles.y,
					airPlane.transform.eulerAngles.z
						);
				airPlane.SetActive(false);
				playercar.SetActive(true);
			}
			else{

				// The offset is in world axes, so it ignores which way the car faces.
				airPlane.transform.position = new Vector3
						(
						playercar.transform.position.x,
						playercar.transform.position.y+0.627f,
						playercar.transform.position.z+0.53f
							);
					
				airPlane.transform.eulerAngles = new Vector3 (
					playercar.transform.eulerAngles.x,
					playercar.transform.eulerAngles.y,
					playercar.transform.eulerAngles.z
						);
				playercar.SetActive(false);
				airPlane.SetActive(true);
			}
		
	}

	void FixedUpdate () {


		
	}



	/// <summary>
	/// Each Down handler sets its static flag and the matching Up handler clears it, so a flag is
	/// true only while held.
	/// </summary>
	public void raceBtnUp(){
		isRaceBtn = false;
	}
	public void raceBtnDown(){
		isRaceBtn = true;
	}

	public void reverseBtnUp(){
		isReverseBtn = false;
	}
	public void reverseBtnDown(){
		isReverseBtn = true;
	}

	public void brakeBtnUp(){
		isBrakeBtn = false;
	}

	public void brakeBtnDown(){
		isBrakeBtn = true;
	}


	public void leftSteerBtnUp(){
		isLeftBtn = false;
	}

	public void leftSteerBtnDown(){
		isLeftBtn = true;
	}

	public void rightSteerBtnUp(){
		isRightBtn = false;
	}

	public void rightSteerDown(){
		isRightBtn = true;
	}


	public void pauseButton(){
	
		Time.timeScale = 0;
		isPause = true;
		controllerDg.SetActive(false);
		pauseDg.SetActive (true);
		AdsManager.Instance.Levelpaused ();
		AdsManager.Instance.Levelcomplete ();
	}

	public void homeButton(){
        AdsManager.Instance.ShowInterstitail();
        AdsManager.Instance.showBanner();
        Application.LoadLevel(1);
	}

	/// <summary>
	/// Reloading the scene runs Start again, which restores Time.timeScale and the static flags.
	/// </summary>
	public void restartButton(){
		Application.LoadLevel(Application.loadedLevel);
        AdsManager.Instance.hideBanner();
    }

	public void resumeButton(){
        AdsManager.Instance.hideBanner();
        Time.timeScale = 1;
        firstTimeAd = true;
		controllerDg.SetActive (true);
		pauseDg.SetActive(false);
		isPause= false;	
	}

	public void nextButtonMethod(){
		Application.LoadLevel(Application.loadedLevel +1);
	}


	/// <summary>
	/// When time runs out, cars still left mean game over and none mean completion.
	/// </summary>
	void dec(){
		
		levelTime--;
		if(levelTime<=0){
			if(no_of_cars > 0)
				isGameOver = true;
			else
				isLevelComplete = true;
		}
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
}
