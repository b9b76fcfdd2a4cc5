/*
 * Shows a level briefing in this dialog at start, then closes it on timers: scaleDown sets the
 * child Animator's "complete" flag and, 1.2 seconds later, hideDialog deactivates the object.
 * showDialog reactivates it with new text, resets the flag and restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogScript : MonoBehaviour
{

	public Text dialogText;
	public GamePlayManager gpm;


	void Start ()
	{
		switch (GameConstants.activeLevel) {
		case 1:
			dialogText.text = "Two Robots are disturbing the Public, Stop them!";
			break;
		case 2:
			dialogText.text = "Stop Three Gangsters in Ghetto Area before they Escape!";
			break;
		case 3:
			dialogText.text = "Goto the Destination And Stop Two Robots Causing Destruction!Then Stop Another Two On The Bridge";
			break;
		case 4:
			dialogText.text = "Four Gansgster are Causing a commotion in two Parts of City, Stop them!";
			break;
		case 5:
			gpm.arrow.gameObject.SetActive (false);
			dialogText.text = "Somebody stole your Hero's Phone, Destroy 3 Cars to Calm Your Hero Down!";
			break;
		case 6:
			dialogText.text = "Your Hero Is Stressed, Goto the Beach and calm Your Hero Down!";
			break;
		case 7:
			dialogText.text = "Robots are Destroying The City, stop them at two Different Places";
			break;
		case 8:
			dialogText.text = "Gangster are Looting the Mall and Central Plaza, Stop them!";
			break;
		case 9:
			dialogText.text = "Gangsters and Monsters have taken Control of CIty, Stop Them!";
			break;
		case 10:
			dialogText.text = "Monsters are Causing Havoc in the City, Stop them at All Costs!";
			break;
		}
		// Levels outside 1 to 10 keep the existing text but still auto-close; Invoke names must
		// match method names exactly.
		Invoke ("scaleDown", 5.5f);
	}

	public void scaleDown ()
	{
		gameObject.GetComponentInChildren<Animator> ().SetBool ("complete", true);
		Invoke ("hideDialog", 1.2f);
	}

	public void showDialog (string textToShow)
	{
		gameObject.SetActive (true);
		// With no arguments this drops every pending invoke here, so an earlier timer cannot hide
		// the new message early.
		CancelInvoke ();
		dialogText.text = textToShow;
		gameObject.GetComponentInChildren<Animator> ().SetBool ("complete", false);
		Invoke ("scaleDown", 4.2f);
	}

	public void hideDialog ()
	{
		gameObject.SetActive (false);
	}
}
