using UnityEngine;

public class Rotate : MonoBehaviour {



	// Update is called once per frame
	void Update () {

		// Spins about Y at 50 degrees per second whatever the frame rate, and stops while
		// timeScale is 0.
		transform.Rotate(new Vector3(0,50,0) * Time.deltaTime);
	}
}
