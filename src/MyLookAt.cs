using UnityEngine;

/// <summary>
/// Turns this object toward its target every frame.
/// </summary>
public class MyLookAt : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target) {
			transform.LookAt (target);
		}
	}
}
