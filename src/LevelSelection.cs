using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// Level selection screen: unlocks level buttons from the saved unlocked count and records the
/// chosen level before gameplay loads.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public AudioSource btnSound;

	public GameObject loading;
	public GameObject[] locks;
	public GameObject levelLockedPanel,storePanel,selectBtn;

    

	void Start()
	{
		checkLevelsAreLocked ();
		Time.timeScale = 1;

		selectBtn.SetActive (false);
		Screen.orientation = ScreenOrientation.LandscapeLeft; 


	}


	public bool checkIfLocked(int leveltoCheck)
	{
		
		// Levels are numbered from 1, and the saved count defaults to 1 so the first level is
		// always open. A level above the count shows the locked panel and hides Select.
		if (leveltoCheck > PlayerPrefs.GetInt (GameConstants.unlockedLevels,1)) {

			toggleLockPanel (true);
			selectBtn.SetActive (false);
			// Returns true when the level is playable, so false here means locked.
			return false;
		}

		selectBtn.SetActive (true);
		return true;
	}
    

    //for toggling level locked panel
	public void toggleLockPanel(bool val)
	{
		if (val) {
			
			levelLockedPanel.SetActive (true);
		}

		else {
			levelLockedPanel.SetActive (false);
		}

	}

    //for toggling store panel
	public void toggleStorePanel(bool val)
	{
		if (val) {
			storePanel.SetActive(true);

		} else {
			storePanel.SetActive (false);
		}

	}

    //check which level is unlocked
	public void checkLevelsAreLocked()
	{
		// Lock icon i belongs to level i+1, so with 3 unlocked levels icons 0, 1 and 2 are hidden.
		// Icons are only hidden here, never shown again.
		for (int i = 0; i < locks.Length; i++) {
			//for checking
            Debug.Log("i: "+i);
			if (i < PlayerPrefs.GetInt (GameConstants.unlockedLevels,1)) {
				locks [i].SetActive (false);
			}

		}


	}
	// Update is called once per frame
	void Update () {
		
	}


	//to goto gameplayscene
	public void toGamePlay()
	{
		btnSound.Play ();
		loading.SetActive (true);
		SceneManager.LoadScene ("GamePlay");

	}


	//to goto Vehicle 

	public void toVehicleSelection()
	{
		btnSound.Play ();
		SceneManager.LoadScene ("VehicleSelection");

	}


	//to goto MainMenu

	public void toMainMenu()
	{
		btnSound.Play ();
		SceneManager.LoadScene ("MainMenu");
	}

    // for acvated levels after the levelis accecible
	public void  selectLevel(int num)
	{
		btnSound.Play ();

		if (checkIfLocked (num)) {

			// The chosen level is stored only when it is unlocked; a locked pick leaves the
			// previous choice in place.
			GameConstants.activeLevel = num;


		}



	}
}
