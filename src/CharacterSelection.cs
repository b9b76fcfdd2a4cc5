/*
 * Character picker that cycles through three characters, showing one of the characters entries at
 * a time and setting the lock image and select/unlock buttons from saved PlayerPrefs flags.
 * Character 2 is unlocked by the car1 key and character 3 by car2, while character 1 is always
 * selectable. Unlocking opens a confirmation or completion panel, and selecting copies the current
 * character into GameConstants.activeCharacter before loading the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelection : MonoBehaviour {

	public AudioSource btnSound;

	public GameObject loading;

	public GameObject[] characters;
	public GameObject lockImg;

	public GameObject dialog;
	public Text dialogTxt;
	
	public GameObject selectBtn;
	public GameObject unlockBtn;

	public GameObject confirmationPanel;

	public GameObject completionPanel;

	/// <summary>
	/// 1-based: character n is shown by characters[n-1], and only 1 to 3 are handled. Start steps
	/// it forward once, so from 0 the first view is character 1.
	/// </summary>
	public int currentCharacter;

	// Use this for initialization
	void Start () {
		nextCar ();
	}
	
	public void ShowRewardedAd() {

		btnSound.Play ();
	}

	/// <summary>
	/// Writes 1 under car1 and saves, which unlocks character 2 only; car2 is left alone, so
	/// character 3 stays locked.
	/// </summary>
	public void test() {
		PlayerPrefs.SetInt(GameConstants.car1, 1);
		PlayerPrefs.Save();
		
		lockImg.SetActive (false);
		confirmationPanel.SetActive (false);
		unlockBtn.SetActive (false);
		selectBtn.SetActive (true);
	}

	/// <summary>
	/// Character 2 opens the confirmation panel and character 3 the completion panel; character 1
	/// or any other value does nothing.
	/// </summary>
	public void unlockCharacter () {
		switch (currentCharacter) {
		case 2:
			toggleConfirmationPanel(true);
			break;
		case 3:
			toggleCompletionPanel(true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Swaps between the panel and the lock image only; the select and unlock buttons keep whatever
	/// state they had.
	/// </summary>
	public void toggleConfirmationPanel (bool val) {
		if (val) {
			lockImg.SetActive(false);
			confirmationPanel.SetActive (true);
		} else {
			lockImg.SetActive (true);
			confirmationPanel.SetActive (false);
		}
	}

	public void toggleCompletionPanel (bool val) {
		if (val) {
			lockImg.SetActive(false);
			completionPanel.SetActive(true);
		} else {
			lockImg.SetActive(true);
			completionPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The character on screen is recorded before the scene change, so the level selection scene
	/// can read it from GameConstants.
	/// </summary>
	public void toLevelSelection () {

		GameConstants.activeCharacter = currentCharacter;

		btnSound.Play ();

		 SceneManager.LoadScene ("LevelSelection");
	}

	public void toMainMenu () {
		
		btnSound.Play ();
		
		SceneManager.LoadScene ("MainMenu");
	}

	public void nextCar () {
		
		btnSound.Play ();

		// Wraps forward, e.g. 3 becomes 4 and is reset to 1; a value already above 3 also lands on
		// 1, while a negative value falls to the default case.
		currentCharacter++;
		if (currentCharacter > 3) {
			currentCharacter = 1;
		}
		switch (currentCharacter) {
			case 1:
				Debug.Log ("next 1");
				characters[0].SetActive(true);
				characters[1].SetActive(false);
				characters[2].SetActive(false);

				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);

				break;
			case 2:
				Debug.Log ("next 2");
				characters[0].SetActive(false);
				characters[1].SetActive(true);
				characters[2].SetActive(false);

				// GetInt returns 0 for a missing key, so character 2 starts locked until car1
				// holds 1.
				if (PlayerPrefs.GetInt(GameConstants.car1) == 1) {
					lockImg.SetActive(false);
					selectBtn.SetActive(true);
					unlockBtn.SetActive(false);
				} else {
					lockImg.SetActive(true);
					selectBtn.SetActive(false);
					unlockBtn.SetActive(true);
				}
		
				break;
			case 3:
				Debug.Log ("next 3");
				characters[0].SetActive(false);
				characters[1].SetActive(false);
				characters[2].SetActive(true);

				if (PlayerPrefs.GetInt(GameConstants.car2) == 1) {
					lockImg.SetActive(false);
					selectBtn.SetActive(true);
					unlockBtn.SetActive(false);
				} else {
					lockImg.SetActive(true);
					selectBtn.SetActive(false);
					unlockBtn.SetActive(true);
				}
			
				break;
			// Shows character 1's view without changing currentCharacter.
			default:
				Debug.Log ("next def");
				characters[0].SetActive(true);
				characters[1].SetActive(false);
				characters[2].SetActive(false);
				
				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);

				break;
			}
	}
	
	public void prevCar () {
		
		btnSound.Play ();

		currentCharacter--;
		// Only 0 is caught: from 1 the value wraps to 3, but a value already below 1 keeps falling
		// and reaches the default case.
		if (currentCharacter == 0) {
			currentCharacter = 3;
		}

		switch (currentCharacter) {
			case 1:
				Debug.Log ("prev 1");
			characters[0].SetActive(true);
			characters[1].SetActive(false);
			characters[2].SetActive(false);

				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);

				break;
			case 2:
				Debug.Log ("prev 2");
			characters[0].SetActive(false);
			characters[1].SetActive(true);
			characters[2].SetActive(false);

				if (PlayerPrefs.GetInt(GameConstants.car1) == 1) {
				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);
			} else {
				lockImg.SetActive(true);
				selectBtn.SetActive(false);
				unlockBtn.SetActive(true);
			}
		
				break;
			case 3:
				Debug.Log ("prev 3");
			characters[0].SetActive(false);
			characters[1].SetActive(false);
			characters[2].SetActive(true);

				if (PlayerPrefs.GetInt(GameConstants.car2) == 1) {
				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);
			} else {
				lockImg.SetActive(true);
				selectBtn.SetActive(false);
				unlockBtn.SetActive(true);
			}
			
				break;
			default:
				Debug.Log ("prev def");
				characters[0].SetActive(true);
				characters[1].SetActive(false);
				characters[2].SetActive(false);
				
				lockImg.SetActive(false);
				selectBtn.SetActive(true);
				unlockBtn.SetActive(false);
				
				break;
		}
	}
}
