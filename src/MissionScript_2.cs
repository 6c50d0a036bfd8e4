/*
 * Same countdown flow as the other mission scripts, for mission 2: Start pauses and shows the
 * Training panel, Roger resumes time, a missing Player counts one death toward the shared
 * PlayerPrefs ad counter, and surviving below one second pauses the game and records mission 2.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class MissionScript_2 : MonoBehaviour
{
	private float time = 15f;
	public Text text;
	public Text licznik;
	GameObject character;
	int DisplayAtCounter = 3;
	int TutorialAdCounter;
	bool countDeath;
	bool showDeathAd;
	bool savedAchievement;

	void Start()
	{
		character = GameObject.Find ("Player");

		Time.timeScale = 0;
		Tools.showPanel ("Training");

		TutorialAdCounter = PlayerPrefs.GetInt ("TutorialAdCounter");
		countDeath = true;
		showDeathAd = true;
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
			// Every third death shows an ad; showDeathAd keeps it to one call while the player
			// stays null.
			if (PlayerPrefs.GetInt ("TutorialAdCounter") >= DisplayAtCounter && showDeathAd) {
				showDeathAd = false;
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
		
		// licznik stays enabled here, so once time is below 1 this block repeats every frame,
		// showing the panel again and rewriting "Mission"; savedAchievement limits the achievement
		// report to one call.
		if (time <  1f && licznik.enabled) {
			Time.timeScale = 0;
			Tools.showPanel ("Panel");
			PlayerPrefs.SetInt ("Mission", 2);
			GameObject gx = GameObject.Find ("Grey");
			if (gx != null) {
				gx.GetComponent<Image>().color = new Color(1f,1f ,1f,1f);
			}
			if (!savedAchievement){
				saveAchievements("ACHIEVEMENT_ID_MISSION_2");
				savedAchievement = true;
			}
		}
	}



	public void Roger() {
		Tools.hidePanel ("Training");
		Time.timeScale = 1;
	}



	/// <summary>
	/// Reports 100 percent progress at once when the user is signed in; otherwise it authenticates
	/// first and reports only if sign-in succeeds, so a failed sign-in logs nothing.
	/// </summary>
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
