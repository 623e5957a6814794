/*
 * Fires bullets on a key press with a cooldown, applies the saved volume setting to the global
 * listener, and reports reaching the finish trigger through myPlayController's static completion
 * flag.
 */
using UnityEngine;

public class myCar : MonoBehaviour {

	public GameObject bullet;
	public AudioClip fireSound;
	private AudioSource audio;

	private bool isAd;


	private float nextFire;

	public float fireRate = 0.5f;


	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("volume") == 1) {
			AudioListener.volume = 1;
		}
		else{
			AudioListener.volume = 0;
		}
		audio = transform.GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {



		// With fireRate 0.5, a shot at Time.time 3.0 sets nextFire to 3.5, so presses before then
		// are ignored.
		if (Input.GetKeyDown(KeyCode.LeftControl)&&Time.time>nextFire)

		{
			nextFire = Time.time+fireRate;
			fire();
		}
	}

	public void fire(){

		// The muzzle is looked up by name on every shot, and the bullet takes the car's rotation.
		Instantiate (this.bullet, GameObject.Find("muzzle").transform.position,transform.rotation);
		audio.PlayOneShot (fireSound);
	}

	void OnTriggerStay(Collider other) {

	}

	void OnCollisionEnter(Collision other) {

	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "finish") {
			myPlayController.isLevelComplete = true;
					
		}
		
		}


	void levelFail() {
		if(isAd){
			myPlayController.isGameOver = true;
			isAd = false;
		}
	}



}
