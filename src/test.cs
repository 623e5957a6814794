using UnityEngine;
/// <summary>
/// Shows GameOverReason after the object stays outside the "Base" trigger for about two seconds.
/// </summary>
public class test : MonoBehaviour {

	public GameObject GameOverReason;
	int timer = 2;

	// Use this for initialization
	void Start () {
		GameOverReason.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerExit(Collider other) {

		if (other.gameObject.name == "Base") {
			// Staying inside the trigger cancels the countdown each physics step; each exit starts
			// it again from two seconds.
			timer = 2;
			InvokeRepeating("counter",1,1);

				}
	}

	void OnTriggerStay(Collider other) {
		if (other.gameObject.name == "Base") {
			CancelInvoke("counter");

		}
	}

	void counter() {
		timer--;
		if (timer<=0) {
			print("Game Over Hereeeee");
			GameOverReason.SetActive(true);
			CancelInvoke("counter");
		}
	}
}
