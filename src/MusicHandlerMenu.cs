using UnityEngine;

public class MusicHandlerMenu : MonoBehaviour {

	public AudioClip muzyczka;

	void Start () {
		// Played once when the menu starts.
		audio.PlayOneShot (muzyczka);

	}
}
