/*
 * Loops the idle engine clip and swaps in the second clip only while the vertical axis reads
 * exactly 1.
 */
using UnityEngine;

public class motor : MonoBehaviour {
	public AudioClip motor1;
	public AudioClip motor2;

	void Start () {
		audio.clip = motor1;
		audio.loop = true;
		audio.Play();
	}
	
	void Update () {
		if (Input.GetAxis ("Vertical") == 1) {
			audio.clip = motor2;
			audio.loop = true;
			if (!audio.isPlaying){audio.Play();}
		} else {
			audio.clip = motor1;
			if (!audio.isPlaying){audio.Play();}
		}
	}
}
