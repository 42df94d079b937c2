using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Moves one character from a joystick value written into xValue from outside, and picks a movement
/// branch and animation clip from the state flags. Slide, Jump and MakePlayerIdle set the flags so
/// that only one state is on.
/// </summary>
public class PlayerController : MonoBehaviour {

	#region Variables

	// Hide Variable in Inspector Mode
	[HideInInspector]
	public float xValue;

	/// <summary>
	/// Movement scales per frame, not per second: speed/10 on the ground and while sliding, speed/7
	/// in a jump, speed/25 while falling. Example: speed 2 and xValue 0.5 move 0.1 units each frame
	/// on the ground.
	/// </summary>
	public float speed;

	// Player active
	[HideInInspector]
	public GameObject activePlayer;

	// Animations
	public AnimationClip idleAnimation;
	public AnimationClip walkingAnimation;
	public AnimationClip runningAnimation;
	public AnimationClip slidingAnimation;
	public AnimationClip jumpAnimation;
	public AnimationClip fallingAnimation;

	// Player states related to animations
	public bool isIdle = true;
	public bool isWalking;
	public bool isRunning;
	public bool isSliding;
	public bool isJumping;
	public bool isFalling;

	// Camera
	public GameObject mainCamera;

	// Player Center and height. Both will later be adjusted for better feel
	private Vector3 center;
	/// <summary>
	/// Captured once in Start. Slide halves them and goIdle writes them back, so any collider
	/// change made after Start is overwritten after the next slide.
	/// </summary>
	private float height;

	#endregion

	// Use this for initialization in Start
	void Start () {

		// Set up players center and height
		center = activePlayer.GetComponent<CapsuleCollider>().center;
		height = activePlayer.GetComponent<CapsuleCollider>().height;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Keeps only yaw, clearing any pitch or roll the physics puts on the character, so it
		// always stays upright.
		activePlayer.transform.localEulerAngles = new Vector3 (0, activePlayer.transform.localEulerAngles.y, 0);

		Move();

		Animate();
	
	}

	// Handle player movement
	void Move () {

		// Not sliding or jumping
		if (! isSliding && ! isJumping && ! isFalling) {

			// Player is idle. X value is zero meaning that joystick is not touched at this moment
			if (xValue == 0) {
					
				isIdle  = true;
				isWalking = false;
				isRunning = false;
				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);
				
			}
				
			// X value is less than 0 which means that joystick is moved on negative X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue < 0) {

				isIdle = false;
				isWalking = true;
				isRunning = false;
				// The turn to 180 and the negative xValue each flip the sign, so the subtraction
				// below moves the character the way it now faces.
				activePlayer.transform.localEulerAngles = new Vector3 (0,180,0);

				// Constrain the speed while moving in backwards direction
				if (xValue < -0.3f) {
					// The clamp writes back to the field, so the capped value stays until the
					// caller sets xValue again.
					xValue = -0.3f;
				}
				
				// With this basic calculation we turn on animation, and move character in direction of touch,
				// way multiplied by walk speed.
				activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed/10;

			}	

			// X value is greater than 0 which means that joystick is moved on positive X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue > 0 && xValue <= 0.3f) {

				isIdle = false;
				isWalking = true;
				isRunning = false;

				activePlayer.transform.position += activePlayer.transform.forward * xValue * speed/10;
				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);
			}

			//Player starts running when it advances to the maximum speed
			if (xValue > 0.3f) {

				// Forward running has no cap; travel grows with xValue up to the joystick's
				// maximum.
				isIdle = false;
				isWalking = false;
				isRunning = true;

				activePlayer.transform.position += activePlayer.transform.forward * xValue * speed/10;
				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);

			}

		}

		// If player is jumping
		if (isJumping && ! isSliding) {
			
			// X value is greater than 0 which means that joystick is moved on positive X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue > 0) {

				// Horizontal travel in a jump is speed/7, faster than the speed/10 used on the
				// ground.
				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);

				// With this basic calculation we turn on animation, and move character in direction of touch,
				// way multiplied by walk speed.
				activePlayer.transform.position += activePlayer.transform.forward * xValue * speed/7;

			}
				
			// X value is less than 0 which means that joystick is moved on negative X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue < 0) {
								
				activePlayer.transform.localEulerAngles = new Vector3 (0,180,0);

				// With this basic calculation we turn on animation, and move character in direction of touch,
				// character advance ways multiplied by walk speed.
				activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed/7;

			}

		}

		// If player is sliding
		if (! isJumping && isSliding) {

			// X value is greater than 0 which means that joystick is moved on positive X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue > 0) {

				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);


				// With this basic calculation we turn on animation, and move character in direction of touch,
				// character advance ways multiplied by walk speed.
				activePlayer.transform.position += activePlayer.transform.forward * xValue * speed/10;

			}
			// X value is less than 0 which means that joystick is moved on negative X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue < 0) {

				activePlayer.transform.localEulerAngles = new Vector3 (0,180,0);

				// With this basic calculation we turn on animation, and move character in direction of touch,
				// character advance ways multiplied by walk speed.
				activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed/10;

			}

		}

		//If player is falling
		if (isFalling) {

			// X value is greater than 0 which means that joystick is moved on positive X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue > 0) {
				
				// While falling the character drifts at speed/25.
				activePlayer.transform.localEulerAngles = new Vector3 (0,0,0);

				// With this basic calculation we turn on animation, and move character in direction of touch,
				// character advance ways multiplied by walk speed.
				activePlayer.transform.position += activePlayer.transform.forward * xValue * speed/25;

			}

			// X value is less than 0 which means that joystick is moved on negative X axes.
			// Since we still don't have any animation that will turn our player we juse need character to start walk in that direction.
			if (xValue < 0) {

				activePlayer.transform.localEulerAngles = new Vector3 (0,180,0);

				// With this basic calculation we turn on animation, and move character in direction of touch,
				// character advance ways multiplied by walk speed.
				activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed/25;

			}


		}


	}

	// This method is for animating player movements
	void Animate () {

		// If player is idle we use idle animation
		if (isIdle ) {
			// Jump and slide have no branch here, so the clip started in Jump or Slide keeps
			// playing while idle, walk and run are all false.
			activePlayer.GetComponent<Animation>().CrossFade (idleAnimation.name, 0.5f);
		}	

		// If player is walking we use walking animation
		if (isWalking) {
			activePlayer.GetComponent<Animation>().CrossFade (walkingAnimation.name, 0.5f);
		}

		// If player is running we use running animation
		if (isRunning) {
			activePlayer.GetComponent<Animation>().CrossFade (runningAnimation.name, 0.5f);
		}
			
		// If player is falling we use falling animation
		if (isFalling) {
			activePlayer.GetComponent<Animation> ().CrossFade (fallingAnimation.name, 0.5f);
		}

	}

	/// <summary>
	/// Ignored while jumping or sliding. The collider stays shrunk for slidingAnimation.length
	/// seconds, and then goIdle restores it and clears every flag.
	/// </summary>
	public void Slide () {

		if (! isJumping && ! isSliding) {

			Debug.Log("Sliding");
		
			isIdle = false;
			isRunning= false;
			isWalking = false;
			isJumping = false;
			isFalling = false;
			isSliding = true;

			// we adjust height and center for better feel
			Vector3 sliderCenter = new Vector3 (center.x, center.y/2, center.z);
			// Halving both keeps the capsule's bottom in place: height 2 with centre y 1 becomes
			// height 1 with centre y 0.5, and the bottom stays at 0.
			float sliderHeight = height/2;

			// adust player height and center
			activePlayer.GetComponent<CapsuleCollider>().height = sliderHeight;
			activePlayer.GetComponent<CapsuleCollider>().center = sliderCenter;
			
			// Animate sliding
			activePlayer.GetComponent<Animation>().CrossFade (slidingAnimation.name, 0.5f);

			// Start coroutine
			StartCoroutine(goIdle());

		}
	}

	/// <summary>
	/// Ignored while jumping or sliding. Only MakePlayerIdle clears isJumping, so it must be called
	/// again before the next jump or slide.
	/// </summary>
	public void Jump () {

		if (! isJumping && ! isSliding) {

			isIdle = false;
			isRunning= false;
			isWalking = false;
			isJumping = true;
			isFalling = false;
			isSliding = false;

			// This replaces the whole velocity, zeroing its x and z. Horizontal travel comes only
			// from the transform moves in Move.
			activePlayer.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 30, 0);

			// Animate jumping
			activePlayer.GetComponent<Animation>().CrossFade (jumpAnimation.name, 0.5f);

		}

	}

	/// <summary>
	/// Clears every state flag, including isJumping and isSliding.
	/// </summary>
	public void MakePlayerIdle () {

		isIdle = true;
		isRunning = false;
		isWalking = false;
		isJumping = false;
		isFalling = false;
		isSliding = false;

	}

	// Coroutine used to return player to his origin height and center values
	IEnumerator goIdle () {

		// Wait for seconds, which is time of sliding animation end
		yield return new WaitForSeconds (slidingAnimation.length);

		// Reset values
		activePlayer.GetComponent<CapsuleCollider>().center = center;
		activePlayer.GetComponent<CapsuleCollider>().height = height;

		// Change player state to idle
		MakePlayerIdle();

	}

	
}
