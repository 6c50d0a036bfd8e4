/*
 * Scene-loading handlers: open a training scene, reload the current one, or return to the menu.
 */
using UnityEngine;

public class MissionControls : MonoBehaviour
{
	public void NextMission1()
	{
		Application.LoadLevel ("training1");
	}
	public void RetryMission()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	public void NextMission2()
	{
		Application.LoadLevel ("training2");
	}
	public void FinishTutorial()
	{
		// Time scale survives scene loads, so it is reset first.
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
}
