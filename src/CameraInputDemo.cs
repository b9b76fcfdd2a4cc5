using UnityEngine;
using SWS;
using DG.Tweening;

//this script demonstrates how to extend the splineMove component and handling scripted events and other external commands


public class CameraInputDemo : MonoBehaviour
{

    splineMove myMove;
    public string infoText = "Welcome to this customized input example";

    // Use this for initialization
    void Start()
    {
        // Needs a splineMove on the same GameObject.
        myMove = gameObject.GetComponent<splineMove>();
        //start the movement and pause without delay (to allow motion preview in editor)
        myMove.StartMove();
        myMove.Pause(0); //pause won't work out of play mode
    }

    // Update is called once per frame
    void Update()
    {
        //check motion status
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

      

        //poll for movement input
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Reached only while a tween exists and is not playing. Presses during motion are
            // ignored, and each press resumes from where it stopped.
            myMove.Resume();
        }
    }

    void OnGUI()
    {
        //show if motion is active or breaked
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

    
        // A 150x100 box against the right edge, starting at half screen height. The label sits 20
        // px in from the right and 10 px down inside it.
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);

        Rect myRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(myRect, infoText);
    }

    //public method for text change (called of scripted event of each wpManager)
    public void ShowInformation(string text)
    {
        // The new text appears on the next OnGUI, which draws it only while motion is stopped.
        infoText = text;
    }


}
