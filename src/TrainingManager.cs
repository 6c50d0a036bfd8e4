/*
 * Chooses a training scene from the saved mission progress, and can erase all saved preferences.
 */
using UnityEngine;

public class TrainingManager : MonoBehaviour {

	public void StartTraining()
	{
		// Unknown values load the first scene.
		switch (PlayerPrefs.GetInt("Mission", 0)) 
		{
		case 0:
			Application.LoadLevel("training");
			break;
		case 1:
			Application.LoadLevel("training1");
			break;
		case 2:
			Application.LoadLevel("training2");
			break;
		default: 
			Application.LoadLevel("training");
			break;
		}
	}
	 
	public void DelPrefs()
	{
		PlayerPrefs.DeleteAll ();
	}

}
