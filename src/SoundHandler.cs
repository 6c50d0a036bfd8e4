/*
 * Sets the global volume from the saved music setting, keeps the first instance alive across scene
 * loads and destroys any later copies.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	private static bool isCreated = false;
	// Use this for initialization
	void Awake () {
		AudioListener.volume = (PlayerPrefs.GetInt ("music_on_off_state") == 1) ? 1 : 0;
		if (!isCreated) {
			isCreated = true;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}
	
}
