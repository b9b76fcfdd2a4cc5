/*
 * Fills the promo buttons with icons and opens a store page per button, appending the matching
 * links entry as the app id to a fixed store URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class Marketing : MonoBehaviour {
    public Button[] buttons;
    public Sprite[] icons;
    public string[] links;
	// Use this for initialization
	void Start () {
		Debug.Log("asdf");

        for (int i = 0; i < icons.Length; i++)
        {
            Debug.Log(i);
            // buttons needs at least as many entries as icons, or this index throws.
            buttons[i].GetComponent<Image>().sprite = icons[i];

        }
	}

    //on click function for individual ema
    public void marketingLink(int val)
    {
        // Values 1 to 3 map to links[0] to links[2]; anything else only logs.
        switch (val)
        {
            case 1:
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + links[0]);
                break;
            case 2:
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + links[1]);
                break;
            case 3:
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + links[2]);
                break;
            default:

                Debug.Log("MarketingLink Default");
                break;



        }
    }
}
