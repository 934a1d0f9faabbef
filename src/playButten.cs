/*
 * The select handler loads build scene 2 and then destroys the object that holds it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playButten : MonoBehaviour {

	public void select(){
		SceneManager.LoadScene (2);
		Destroy (gameObject);
	}
}
