/*
 * Pauses the game at start, and Roger hides the Training panel.
 */
using UnityEngine;
using AssemblyCSharp;
public class TrainingMission1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale=0;
	}
	
	public void Roger()
	{
		Tools.hidePanel ("Training");
	}


}
