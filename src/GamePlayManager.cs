using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a level of the GamePlay scene: the objective arrow, the explosion sound, and completing the
/// level at the finish or, in level 5, once three cars are destroyed.
/// </summary>
public class GamePlayManager : MonoBehaviour {

	public GameObject arrow;
	public AudioSource explosion;

	void Start () {
		GameConstants.carDestructionCount = 0;
	}

	void Update () {
		// Level 5 has no destination: its briefing asks for three destroyed cars.
		if (GameConstants.activeLevel == 5 && GameConstants.carDestructionCount >= 3) {
			LevelComplete ();
		}
	}

	public void LevelComplete () {
		if (GameConstants.activeLevel + 1 > PlayerPrefs.GetInt (GameConstants.unlockedLevels, 1)) {
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, GameConstants.activeLevel + 1);
		}
		// Completing the last level unlocks character 3.
		if (GameConstants.activeLevel == 10) {
			PlayerPrefs.SetInt (GameConstants.car2, 1);
		}
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("LevelSelection");
	}
}
