/*
 * Holds an integer health, starting at 100, that Damage subtracts from.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public int health = 100;

	public void Damage (int amount) {
		health -= amount;
	}
}
