/*
 * Pauses the game and shows the Tutorial panel on start until the NoShow flag is saved, after
 * which the panel stays hidden.
 */
using UnityEngine;
using AssemblyCSharp;

public class TutorialEndless : MonoBehaviour {
	private GameObject panel;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("NoShow") != 1) {
			Time.timeScale = 0;
			Tools.showPanel ("Tutorial");
		} else
			Tools.hidePanel ("Tutorial");

	}
	
	public void Roger()
	{
		PlayerPrefs.SetInt ("NoShow", 1);
		Tools.hidePanel ("Tutorial");
	
	}
	
	public void NeverShowAgain()
	{
		PlayerPrefs.SetInt ("NoShow", 1);
		Tools.hidePanel ("Tutorial");
	
	}

	/// <summary>
	/// Sets the same NoShow flag but hides a different panel.
	/// </summary>
	public void RogerTraining()
	{
		PlayerPrefs.SetInt ("NoShow", 1);
		Tools.hidePanel ("Training1");

	}

}
