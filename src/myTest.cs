/*
 * Moves toward a target at speed units per second each frame; at 3.95 seconds turns the object
 * named door to a yaw of 120, and at 4 seconds sets the Animator bool set and turns itself to a
 * yaw picked by scene index.
 */
using UnityEngine;

public class myTest : MonoBehaviour {

	public int speed;
	public Transform target;
	void Start () {
		Invoke ("door",3.95f);
		Invoke ("secondAnim",4f);
	}

	// Update is called once per frame
	void Update () {
		// MoveTowards never overshoots, so the object stops exactly on target.position.
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);	
	}

	void secondAnim(){
		GetComponent<Animator> ().SetBool ("set", true);
		// Scene 2 gets 270, scenes 3, 4, 6, 7 and 8 get 180, scenes 5, 9, 10 and 11 get 90; any
		// other scene keeps its yaw.
		if (Application.loadedLevel == 2) {
			transform.localEulerAngles = new Vector3 (transform.eulerAngles.x, 270 , transform.eulerAngles.z);
		}
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8) {
			transform.localEulerAngles = new Vector3 (transform.eulerAngles.x, 180 , transform.eulerAngles.z);
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11) {
			transform.localEulerAngles = new Vector3 (transform.eulerAngles.x, 90 , transform.eulerAngles.z);
		}

	}

	void door(){
		GameObject.Find ("door").transform.localEulerAngles = new Vector3 (GameObject.Find ("door").transform.eulerAngles.x, 120, GameObject.Find ("door").transform.eulerAngles.z);
	}
}
