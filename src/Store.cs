using UnityEngine;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Debug.Log(SceneManager.GetActiveScene().buildIndex);

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void userCompletedChartboostVideo()
    {
        // Loads the scene at build index 2, so it depends on the scene order in the build
        // settings.
        SceneManager.LoadScene(2);
    }
}
