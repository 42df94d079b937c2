using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the object named "GameManager", where Star finds it. Counts the stars collected and plays
/// the pickup sound.
/// </summary>
public class MainGameUIManager : MonoBehaviour {

	// Shows the number of stars collected
	public Text starText;

	private int stars;

	// Add a collected star and show the count
	public void AddStar () {

		stars += 1;
		starText.text = stars.ToString ();

	}

	// Play the pickup sound through the SoundManager that survives scene loads
	public void PlaySound () {

		GameObject.Find ("SoundManager").GetComponent<SoundManager>().playSound ();

	}
}
