/*
 * Pauses the game and shows the TutorialRanked panel on start until the NoShowRanked flag is
 * saved, which keeps it hidden afterwards.
 */
using UnityEngine;
using AssemblyCSharp;

public class TutorialRanked : MonoBehaviour {
	private GameObject panel;

	public TutorialRanked()
	{
		
	}
	
	public void Roger()
	{
		PlayerPrefs.SetInt ("NoShowRanked", 1);
		Tools.hidePanel ("TutorialRanked");
		
	}

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so a first run shows the panel.
		if (PlayerPrefs.GetInt ("NoShowRanked") != 1) {
			Time.timeScale = 0;
			Tools.showPanel ("TutorialRanked");
		} else
			Tools.hidePanel ("TutorialRanked");



	}
	
	public void NeverShowAgain()
	{
	
		PlayerPrefs.SetInt ("NoShowRanked", 1);
		Tools.hidePanel ("TutorialRanked");
		
	}
}
