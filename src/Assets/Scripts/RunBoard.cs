/*
 * Shows and plays the first child's particle effect on a hit, and hides that child again on reset.
 */
using UnityEngine;

public class RunBoard : MonoBehaviour {

	public float runPosition;

	public void onHit() {
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
	}

	public void reset() {
		transform.GetChild (0).gameObject.SetActive (false);

	}
}
