using UnityEngine;

public class Star : MonoBehaviour {

	private bool functionCalled;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Little bit of movement
		transform.Rotate (0, 1, 0);	
	
	}

	void OnTriggerEnter(Collider other) {

		// If player hits star he collects it and adds a point
		if (other.gameObject.tag == "Player" && ! functionCalled) {

			// Set before Destroy takes effect, so a second trigger in the same frame adds no
			// second point.
			functionCalled = true;
		
			GameObject.Find ("GameManager").GetComponent<MainGameUIManager>().AddStar ();

            GameObject.Find("GameManager").GetComponent<MainGameUIManager>().PlaySound();

            Destroy (this.gameObject);

		}

	}
}
