using UnityEngine;

using UnityEngine.SceneManagement;

public class Scene_C : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// Space loads build index 1, so the scene order in the build settings decides the target.
		if (Input.GetKeyDown (KeyCode.Space)) {
			SceneManager.LoadScene (1);
		}
	}
}
