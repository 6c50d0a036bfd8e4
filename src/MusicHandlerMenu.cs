using UnityEngine;

public class MusicHandlerMenu : MonoBehaviour {

	public AudioClip muzyczka;

	void Update () {
		// Called every frame, so a new one-shot of the clip starts each frame.
		audio.PlayOneShot (muzyczka);

	}
}
