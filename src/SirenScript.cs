/*
 * Cycles four siren light objects through a repeating flash pattern, with each step switching a
 * set of lights on and off and then scheduling the next step 0.1 seconds later, so a full loop
 * takes 0.4 seconds.
 */
using UnityEngine;

/// <summary>
/// Helper code for rotating the siren lights
/// </summary>
public class SirenScript : MonoBehaviour {
	/// <summary>
	/// Needs at least four entries, since every step addresses indexes 0 to 3.
	/// </summary>
	public GameObject[] siren;

	void Start () {
		// Starting the chain here is enough, because each step schedules the next step by name
		// through Invoke.
		first ();
	}

	public void first () {
		siren [0].SetActive (true);
		siren [1].SetActive (false);
		siren [2].SetActive (false);
		siren [3].SetActive (false);
		// Passes the method name as a string, so renaming any step breaks the chain.
		Invoke ("second", 0.1f);
	}

	public void second () {
		siren [0].SetActive (true);
		siren [1].SetActive (true);
		siren [2].SetActive (false);
		siren [3].SetActive (false);
		Invoke ("third", 0.1f);
	}

	public void third () {
		siren [0].SetActive (false);
		siren [1].SetActive (false);
		siren [2].SetActive (true);
		siren [3].SetActive (false);
		Invoke ("fourth", 0.1f);
	}

	public void fourth () {
		siren [0].SetActive (false);
		siren [1].SetActive (false);
		siren [2].SetActive (true);
		siren [3].SetActive (true);
		// Returning to first closes the loop, so the lights keep cycling while this behaviour
		// runs.
		Invoke ("first", 0.1f);
	}
}
