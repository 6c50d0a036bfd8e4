/*
 * Third mission's variant of the countdown, with the same pause, death counting and completion
 * steps plus a second ad call when the mission is completed. Start pauses time and shows Training,
 * Roger resumes it, and the timer only runs while the Player exists and is live.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class MissionScript_3 : MonoBehaviour
{
	private float time = 15f;
	public Text text;
	public Text licznik;
	GameObject character;
	int DisplayAtCounter = 3;
	int TutorialAdCounter;
	/// <summary>
	/// countDeath counts the death once, showDeathAd limits the death ad, and showCompletionAd
	/// limits the completion ad.
	/// </summary>
	bool countDeath;
	bool showDeathAd;
	bool showCompletionAd;
	bool savedAchievement;

	void Start()
	{
		character = GameObject.Find ("Player");
		
		Time.timeScale = 0;
		Tools.showPanel ("Training");
		// The counter is read once per scene load; Update increments this local copy and writes it
		// back, so deaths from every mission add up in the stored value.
		TutorialAdCounter = PlayerPrefs.GetInt ("TutorialAdCounter");
		countDeath = true;
		showDeathAd = true;
		showCompletionAd = true;
	}

	void Update() 
	{
		if (character == null) {
			licznik.enabled = false;
			if (countDeath) {
				TutorialAdCounter = TutorialAdCounter + 1;
				countDeath = false;
			}
			PlayerPrefs.SetInt ("TutorialAdCounter", TutorialAdCounter);
			if (PlayerPrefs.GetInt ("TutorialAdCounter") >= DisplayAtCounter && showDeathAd) {
				showDeathAd = false;
				// Only the local copy is reset here; the next frame's SetInt writes the 0 back to
				// PlayerPrefs, which keeps the ad check false.
				TutorialAdCounter = 0;
				GameObject.Find ("Reklama").GetComponent<ReklamaCombo> ().showAdmob ();
				PlayerPrefs.Save ();
			}
		} else {
			if(!(character.GetComponent<PlayerCollision>().live)) {
				licznik.enabled = false;
			} else {
				time -= Time.deltaTime;
				text.text = "" + (int)time;
			}
		}
		// As in mission 2, licznik is not disabled here, so the block repeats each frame while
		// time is below 1; the nested flags keep the achievement report and the completion ad to a
		// single call each.
		if (time <  1f && licznik.enabled) {
			Time.timeScale = 0;
			Tools.showPanel ("Panel");
			PlayerPrefs.SetInt ("Mission", 3);
			GameObject gx = GameObject.Find ("Grey");
			if (gx != null) {
				gx.GetComponent<Image>().color = new Color(1f,1f ,1f,1f);
			}
			if (!savedAchievement){
				saveAchievements("ACHIEVEMENT_ID_MISSION_3");
				savedAchievement = true;
				if(showCompletionAd) {
				GameObject.Find ("Reklama").GetComponent<ReklamaCombo> ().showAdmob ();
				showCompletionAd = false;
			}
			}
		}

	}

	public void Roger() {
		Tools.hidePanel ("Training");
		Time.timeScale = 1;
	}

	public void saveAchievements(string achieId) {
		if(Social.localUser.authenticated) {
			Social.ReportProgress(achieId,100,(bool success)=> 
			                      {
				if(success)
				{
				}
				else
				{
					Debug.Log("cant set achievement");
				}
			});
		} else {
			Social.localUser.Authenticate((bool success) =>{
				if(success) {
					Social.ReportProgress(achieId,100,(bool success2)=> 
					                      {
						if(success2)
						{
						}
						else
						{
							Debug.Log("cant set achievement");
						}
					});
				}
			});
		}
	}
}
