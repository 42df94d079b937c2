/*
 * Shows tutorial hints the first time the player enters this trigger, then hides them after three
 * seconds. Each flag that is set activates its hint object, and jump and roll also activate a text
 * object. Each shown hint starts a coroutine that deactivates the same objects after the delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour {

	// Variables
	public bool isJoystickTutorial;
	public bool isImmunityTutorial;
	public bool isJumpTutorial;
	public bool isRollTutorial;

	public GameObject joystickTut;
	public GameObject immunityTut;
	public GameObject jumpTut;

	public GameObject jumpText;

	public GameObject rollTut;

	public GameObject rollText;

	private bool isActivated;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// Show the tutorial when the player enters the trigger
	void OnTriggerEnter(Collider other) {
		
		if (! isActivated && other.gameObject.tag == "Player") {
		
			// This is set before anything is shown, so each Tutorial object shows its hints only
			// once, even if the player leaves and re-enters.
			isActivated = true;

			if (isJoystickTutorial) {

				joystickTut.gameObject.SetActive(true);
				StartCoroutine(HideAfterDelay(joystickTut));

			}

			if (isImmunityTutorial) {

				immunityTut.gameObject.SetActive(true);
				StartCoroutine(HideAfterDelay(immunityTut));

			}

			if (isJumpTutorial) {

				jumpTut.gameObject.SetActive(true);
				jumpText.gameObject.SetActive(true);
				StartCoroutine(HideAfterDelay(jumpTut, jumpText));

			}

			if (isRollTutorial) {

				rollTut.gameObject.SetActive(true);
				rollText.gameObject.SetActive(true);
				StartCoroutine (HideAfterDelay (rollTut, rollText));

			}
		}
	}

    IEnumerator HideAfterDelay (GameObject hint) {

        yield return new WaitForSeconds(3f);
        hint.gameObject.SetActive(false);

    }

    /// <summary>
    /// This overload is for hints with a caption; both objects are hidden together after the same
    /// 3-second wait.
    /// </summary>
    IEnumerator HideAfterDelay(GameObject hint, GameObject text) {

        yield return new WaitForSeconds(3f);

        hint.gameObject.SetActive(false);
        text.gameObject.SetActive(false);

    }
}
