/*
 * Handles traffic cars: each car counts collisions until it explodes, and pauses its spline
 * movement when the player or an already stopped car enters its trigger. When that player or car
 * leaves again, the car resumes after a delay. The stopped flag is shared, so a queue of cars can
 * build up behind one stopped car.
 */
using UnityEngine;

/// <summary>
/// Code for the traffic vehicles
/// </summary>
public class Traffic : MonoBehaviour {
	public GameObject explosion;
	public GamePlayManager gpm;
	/// <summary>
	/// Number of counted hits so far; it resets to 0 when the car explodes.
	/// </summary>
	private int hitCount;
	public bool isStopped=false;
	private GameObject otherObj;
	private bool enterCheck=false;
	private bool exitCheck=false;

	void Start () {
	}

	public void destroyCar () {
		gameObject.SetActive (false);
	}

	public void OnCollisionEnter (Collision other) {
		if (gameObject.tag == "Vehicle") {
			if (other.gameObject.tag == "Player") {
				// Hits 1 to 5 only raise the count to 5, so the sixth hit explodes the car. The
				// car is then hidden one second later, so the explosion shows first.
				if (hitCount == 5) {
					Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);
                    gpm.explosion.Play();
					hitCount = 0;
					Invoke ("destroyCar", 1f);
					GameConstants.carDestructionCount++;
				} else {
					hitCount++;
				}
			}
			// On level 7 only, hits from other traffic cars count toward the same limit.
			if (GameConstants.activeLevel == 7) {
				if (other.gameObject.tag == "Vehicle") {
					if (hitCount == 5) {
						Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);
                        gpm.explosion.Play();
						hitCount = 0;
						Invoke ("destroyCar", 1f);
						GameConstants.carDestructionCount++;
					} else {
						hitCount++;
					}
				}
			}
		}
	}

	public void OnTriggerEnter (Collider other) {
		if (gameObject.tag == "Vehicle") {
			if (other.gameObject.tag == "Player") {
				// The player stops the car fully, disables the child AutoMoveAndRotate parts and
				// makes the body kinematic, so pushes do not move it.
				gameObject.GetComponent<SWS.splineMove> ().Pause (0);
				otherObj = other.gameObject;
				isStopped = true;
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = false;
				}
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			}
			// A car that meets a stopped car also stops, which builds the queue. This branch
			// leaves its Rigidbody non-kinematic.
			if (other.gameObject.tag == "Vehicle" && other.gameObject.GetComponent<Traffic> ().isStopped) {
				gameObject.GetComponent<SWS.splineMove> ().Pause (0);
				otherObj = other.gameObject;
				isStopped = true;
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = false;
				}
			}
		}
	}


    public void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			otherObj = other.gameObject;
			// The player gets a longer wait (5 s) than a moving car (3 s). This method does not
			// check this object's own tag.
			Invoke ("resumeMove", 5f);
		}
		if (other.gameObject.tag == "Vehicle" && !other.gameObject.GetComponent<Traffic> ().isStopped) {
			otherObj = other.gameObject;
			Invoke ("resumeMove", 3f);
		}
	}

	/// <summary>
	/// Runs after the delay set in OnTriggerExit and uses the last object stored in otherObj.
	/// </summary>
	public void resumeMove() {
		if (gameObject.tag == "Vehicle") {
			if (otherObj.tag == "Player") {
				gameObject.GetComponent<SWS.splineMove> ().Resume();
				isStopped = false;
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = true;
				}
			}
			// Checks the other car's state again at resume time, so a car that has stopped again
			// keeps this one waiting.
			if (otherObj.tag == "Vehicle" && !otherObj.gameObject.GetComponent<Traffic> ().isStopped) {
				gameObject.GetComponent<SWS.splineMove> ().Resume();
				isStopped = false;
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = true;
				}
			}
			// Restored on every call, even when neither branch resumes movement.
			gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		}
	}
}
