/*
 * Drives a first-person CharacterController each frame. Gravity and jumping set a vertical
 * velocity, and the movement axes, scaled by a sprint-ramped speed, set horizontal motion. Mouse X
 * yaws the body while mouse Y pitches the camera, and the scope level from ScopingScript sets
 * mouse sensitivity. Gravity runs before movement, so a jump takes effect on the next frame's
 * move.
 */
using UnityEngine;

public class FPSControl : MonoBehaviour {

	public ScopingScript ScopeScriptSC;
	public float MoveSpeed = 10;
	public float DefaultMoveSpeed = 10;
	public float MaxMoveSpeed = 20;

	public float JumpSpeed = 10;

	public float mouseSensitivity = 5.0f;
	public float upDownRange = 90.0f;
	private float VerticalVelocity;

	private float verticalRotation;
    public Camera MainCam;
    private CharacterController CharControl;

	void Start () {
	
		CharControl = GetComponent<CharacterController> ();
	}

	void Update () {
		ApplyGravity ();
		MoveThePlayer ();
		RotateThePlayer();
		PlayerJumping ();
		ModifySens ();
	}

	void MoveThePlayer () {
	
		// Speeds are read before the sprint adjustment below, so a speed change applies from the
		// next frame.
		float forwardSpeed = Input.GetAxis("Vertical") * MoveSpeed;
		float sideSpeed = Input.GetAxis("Horizontal") * MoveSpeed;
	
		if (Input.GetButton ("Sprint") && CharControl.isGrounded) {

			if(MoveSpeed < MaxMoveSpeed){
				// Ramps up by 2 per frame while Sprint is held on the ground: from 10 it reaches
				// the 20 cap in 5 frames.
				MoveSpeed += 2;
			}
		}
		else if(!Input.GetButton ("Sprint") || !CharControl.isGrounded){
			
			if(MoveSpeed > DefaultMoveSpeed){
				// Eases back by 1 per frame, so a speed of 20 drops to 10 over 10 frames.
				MoveSpeed--;
			}
		}

		Vector3 speed = new Vector3 (sideSpeed, VerticalVelocity, forwardSpeed);
		// Rotating by the body's yaw turns input into world directions; pitch lives on the camera,
		// not on the body.
		speed = transform.rotation * speed;
		CharControl.Move (speed * Time.deltaTime);
	}

	void RotateThePlayer() {
		float rotLeftRight = Input.GetAxis("Mouse X") * mouseSensitivity;
		transform.Rotate(0, rotLeftRight, 0);
		
		verticalRotation -= Input.GetAxis("Mouse Y") * mouseSensitivity;
		// Clamped to ±upDownRange degrees so the view can't flip past vertical.
		verticalRotation = Mathf.Clamp(verticalRotation, -upDownRange, upDownRange);
		MainCam.transform.localRotation = Quaternion.Euler(verticalRotation, 0, 0);
	}

	void ApplyGravity () {
	
		if (CharControl.isGrounded && VerticalVelocity < 0) {
			// Resetting to zero and then adding gravity keeps a small downward move each grounded
			// frame, so isGrounded stays true.
			VerticalVelocity = 0;
		}
		VerticalVelocity += Physics.gravity.y * Time.deltaTime;
	}

	void PlayerJumping() {
		if (Input.GetButtonDown ("Jump") && CharControl.isGrounded) {
			VerticalVelocity = JumpSpeed;
		}
	}

	void ModifySens () {

		// Overwrites mouseSensitivity every frame, so the inspector value is replaced on the first
		// Update; any other scope level leaves it unchanged.
		int Scope = ScopeScriptSC.ReturnCurrentScopeLevel();

		if (Scope == 0){

			mouseSensitivity = 3;		
		}
		else if (Scope == 1) {	

			mouseSensitivity = 1.5f;		
		}	
		else if (Scope == 2) {

			mouseSensitivity = 0.5f;	
		}
	}
}
