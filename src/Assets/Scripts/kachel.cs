/*
 * Sets the attached animation to loop and plays it from the start.
 */
using UnityEngine;

public class kachel : MonoBehaviour {

	void Start () {
		animation.wrapMode = WrapMode.Loop;
		animation.Play();
	}

	void Update () {
	
	}
}
