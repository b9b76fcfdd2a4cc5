/*
 * Reacts to collisions and trigger contacts according to the tags of this object and the other
 * one. On start, any object not tagged "Fire" makes the manager's arrow look at it. A "Vehicle"
 * counts hits and, on the hit after five, shows an explosion, adds to the shared destruction count
 * and hides itself five seconds later. Non-vehicles damage tagged enemies on trigger, and a
 * "Finish" object completes the level once.
 */
using UnityEngine;
using UnityEngine.UI;
using Invector;
using UnityEngine.SceneManagement;

public class ObjectivePosition : MonoBehaviour
{
	public GameObject explosion;
	public GamePlayManager gpm;
	int hitCount;
	bool oneTimeCheck;
	void Start()
	{
		if (this.gameObject.tag != "Fire")
		{
			gpm.arrow.gameObject.GetComponent<MyLookAt>().target = this.gameObject.transform;
		}
	}
	void OnParticleTrigger(){
	}
	public void OnCollisionEnter(Collision other)
	{
		if (this.gameObject.tag == "Vehicle") {
			
			if (other.gameObject.tag == "Player") {
				// The count is checked before it is raised, so five hits bring it to 5 and the
				// sixth one explodes and resets it.
				if (hitCount == 5) {
					Instantiate (explosion, this.gameObject.transform.position, this.gameObject.transform.rotation);
					hitCount = 0;
					// Invoke calls the method by its name string, so renaming destroyCar breaks
					// this delay.
					Invoke ("destroyCar",5f);
					GameConstants.carDestructionCount++;
				} else {
					
					hitCount++;
				}
			}
			// On level 7, hits from other vehicles also add to the same counter.
			if (GameConstants.activeLevel == 7 && other.gameObject.tag =="Vehicle")
			{
				if (hitCount == 5) {
					// Unlike the player branch, this turns on the assigned explosion object
					// instead of spawning a copy.
					explosion.SetActive (true);
					hitCount = 0;
					Invoke ("destroyCar",5f);
					GameConstants.carDestructionCount++;
				} else {

					hitCount++;
				}
			}
		}
	}
	public void explosionSound()
	{
		gpm.explosion.Play ();
	}
	public void destroyCar()
	{
		this.gameObject.SetActive (false);
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy" && this.gameObject.tag != "Vehicle") {

			// Keeps the last enemy hit in the shared static state.
			GameConstants.tempEnemy = other.gameObject;
			other.gameObject.GetComponent<v_AIController> ().currentHealth -= 20;
			other.gameObject.GetComponent<Animator> ().SetBool ("elect", true);
		}
		if (other.gameObject.tag == "Enemy2" && this.gameObject.tag != "Vehicle") {
			GameConstants.tempEnemy = other.gameObject;
			other.gameObject.GetComponent<EnemyAI> ().Damage (20);
			other.gameObject.GetComponent<Animator> ().SetBool ("elect", true);
		}

		// oneTimeCheck stops LevelComplete from running again when the player re-enters.
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Finish" && oneTimeCheck == false) {
		
			gpm.LevelComplete ();
			oneTimeCheck = true;
		} 
	}
	public void OnTriggerExit(Collider other)
	{

	}
}
