using UnityEngine;

/// <summary>
/// Drives the plane body: speed steps from keys or buttons, forward force, lift by speed, and
/// turning that differs on the ground and in the air.
/// </summary>
public class planeControl : MonoBehaviour {

	public float speed;    //Final speed variable
	public float speedincrease; //Speed Gain
	public static bool downv=false;
	public float speeddecrease; //Speed LOSS
	public int Maxspeed;  //Maximum Speed (If need)
	public int Minspeed; //Minium Speed (Will always be 0), Only used if the Plane is made to go backwards
	public int takeoffspeed; //What speed the plane takes off
	public int lift;  //Lift Force
	public int minlift; //Minimum Lift force - Prevents it just snapping back into the air once it hits the ground and goes forwards
	public int zrotForce = 1; //Z Rotation Force - Sadly The rotation force is the same for both Vert and Horiz
	public int MaxRot = 90; //Max Z Rotation
	public int MinRot = -90; //Min Z Rotation
	public int rotupForce = 1;
	public Rigidbody Obj; //The Player
	public bool isGrounded = true;
	public bool isCar = true;
	bool leftv = false;
	bool rightv = false;
	bool upv = false;


	public static bool raceDown;
	public static bool reverseDown;

	// Use this for initialization
	void Start () {
		// Speed changes in steps ten times a second, so holding a key adds speedincrease about ten
		// times per second.
		InvokeRepeating ("Speed", 0.1f,0.1f);
		isCar = true;

	}

	void Speed(){
	

	if (Input.GetKey(KeyCode.Space)) {
			race_pressed ();
				}
	if (Input.GetKey(KeyCode.LeftAlt)) {
		brake_pressed ();
				}

	}
				
	public void race_pressed(){
		raceDown = true;
	
		speed = speed + speedincrease;
	}

	public void race_released(){
		raceDown = false;
	}

	public void brake_pressed(){
	
		reverseDown = true;

		speed = speed - speeddecrease;
	}

	public void brake_released(){
		reverseDown = false;
	}

	public void up_pressed(){
		
		upv = true;
	}

	public void up_released(){
		upv = false;
	}

	public void down_pressed(){
		downv = true;
	}

	public void down_released(){
		downv = false;
	}

	public void left_pressed(){

		leftv = true;
	}

	public void left_released(){
		leftv = false;
	}

	public void right_pressed(){
		rightv = true;
	}

	public void right_released(){
		rightv = false;
	}



	/// <summary>
	/// Any trigger overlap counts as ground, and leaving any trigger counts as airborne.
	/// </summary>
	void OnTriggerStay(Collider other) {
	   isGrounded = true;
	}

	void OnTriggerExit(Collider other) {
		isGrounded = false;
	}


	// Update is called once per frame
	void Update () {
		float Speed = Obj.velocity.magnitude;
		// Forces added here build up until the next physics step, so each is scaled by this frame's
		// share of that step.
		float step = Time.deltaTime / Time.fixedDeltaTime;

		if (leftv) {
			if (isGrounded) {

				// On the ground, the transform yaws directly a degree per frame; in the air, roll
				// torque scales with speed, so a slow plane barely rolls.
				transform.Rotate (0, -1, 0);
			}
			else{
				Obj.AddRelativeTorque (0f, 0f, 0.5f * zrotForce * Time.deltaTime * (Speed/100));
				}


				}

		if (rightv) {
			if (isGrounded) {
				transform.Rotate (0,1, 0);
			}
				else
			{
				
				Obj.AddRelativeTorque (0f, 0f, -0.5f * zrotForce * Time.deltaTime * (Speed/100));
			}
		}

		if (upv) {
			if (isGrounded) {
				Obj.AddRelativeTorque (0.5f * rotupForce * 1.5f * step, 0, 0);
			}
			else
			{
				Obj.AddRelativeTorque(0.5f * rotupForce * Time.deltaTime * 4, 0, 0);
			}
		}
		if (downv) {
			if (isGrounded) {
				Obj.AddRelativeTorque (-0.5f * rotupForce * 1.5f * step, 0, 0);
			}
			else
			{
				Obj.AddRelativeTorque(-0.5f * rotupForce * Time.deltaTime * 4, 0, 0);
			}
		}

			// Forward thrust equals the speed value, after the clamps of the previous frame.
			Obj.AddRelativeForce (0, 0, speed * step);

			if (isGrounded) {

				transform.Rotate (0, Input.GetAxis ("Horizontal"), 0);

				}
			Obj.AddRelativeTorque (0f, 0f, -Input.GetAxis ("Horizontal") * zrotForce * Time.deltaTime *(Speed/100));	



			if (isGrounded) {

				Obj.AddRelativeTorque (Input.GetAxis ("Vertical") * rotupForce * step, 0, 0);

				} 
				else
			{
				Obj.AddRelativeTorque(Input.GetAxis("Vertical") * rotupForce * Time.deltaTime * 4, 0, 0);
			}







		if (Maxspeed <= speed) {     //Checks to see if plane is going faster than maximum speed. If so maxspeed is final speed.

			speed = Maxspeed;

			}
		if (Minspeed >= speed) {

			speed = Minspeed;

					}


			// Below takeoff speed only minlift pushes upward; at exactly takeoffspeed neither lift
			// is applied.
			if (speed < takeoffspeed) {

				Obj.AddForce (0, minlift * step, 0);

					}


			if (speed > takeoffspeed) {                                                 //Adds Lift

			 	Obj.AddForce (0, lift * step, 0);

					}

				// Compares the roll angle, in degrees from -180 to 180, with the limits, and writes the
				// limit into the roll angle.
				float zRot = Mathf.DeltaAngle (0, Obj.rotation.eulerAngles.z);
				if (zRot > MaxRot) {                                                //Sets Max z Rotation

						Vector3 rot = Obj.rotation.eulerAngles;  //Gets Rot
				
						rot.z = MaxRot;                                                     //Sets Rot to Maxrot

						Obj.rotation = Quaternion.Euler (rot);   //Sets  Rotation 
				
							}


				if (zRot < MinRot) {                                                //Sets Minz Rotation
				
					 Vector3 rot = Obj.rotation.eulerAngles;
			
							rot.z = MinRot;
						
							Obj.rotation = Quaternion.Euler (rot);

											}
		
									}





	}
