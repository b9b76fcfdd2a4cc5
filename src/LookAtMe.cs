using UnityEngine;

public class LookAtMe : MonoBehaviour {
	public GamePlayManager gpm;
	
    //look at script for looking at

	// Use this for initialization
	void Start () 
	{
		// Points the arrow's look-at script at this object, so gpm and its arrow have to be set
		// before Start.
		gpm.arrow.gameObject.GetComponent<MyLookAt>().target=this.gameObject.transform;

	}
}
