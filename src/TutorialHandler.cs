/*
 * Every frame, decides which menu group is visible and updates the mission counter text from the
 * saved Mission value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialHandler : MonoBehaviour {
	public GameObject GameModes;
	public GameObject TutorialMode;
	public Text mission_number;

	void Start () {
		Time.timeScale = 1;

	}
	
	// Update is called once per frame
	void Update () {
		// Only the value 3 reveals the game modes, and a missing key reads as 0.
		if (PlayerPrefs.GetInt ("Mission") == 3) {
			GameModes.SetActive (true);
			TutorialMode.SetActive (false);
		} else {
			GameModes.SetActive (false);
			TutorialMode.SetActive (true);
				}

		// Other values keep the previous text.
		switch (PlayerPrefs.GetInt ("Mission")) {
		case 0:
			mission_number.text = "0/3 missions completed";
			break;
		case 1:
			mission_number.text = "1/3 missions completed";
			break;
		case 2: mission_number.text = "2/3 missions completed";
			break;
		}
	}
}
