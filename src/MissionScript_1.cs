/*
 * Runs the first mission's fifteen-second survival countdown. Start pauses time and shows the
 * Training panel through Tools.showPanel, and the timer only moves after Roger sets the time scale
 * back to 1, because Time.deltaTime is zero while paused. A death counts once toward a PlayerPrefs
 * counter that all three missions share, and surviving below one second pauses the game, stores
 * mission 1 and reports the achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class MissionScript_1 : MonoBehaviour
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
		// A destroyed Player compares equal to null in Unity, so this branch runs every frame
		// after the player object is removed.
		if (character == null) {
			licznik.enabled = false;
			if (countDeath) {
				TutorialAdCounter = TutorialAdCounter + 1;
				countDeath = false;
			}
			PlayerPrefs.SetInt ("TutorialAdCounter", TutorialAdCounter);
			// Reads back the stored value; once it reaches 3 the ad is shown a single time,
			// guarded by showDeathAd.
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
				// Example: at time 14.7 the label shows 14, since the cast truncates.
				text.text = "" + (int)time;
			}
		}
		
		// Death disables licznik, so a player who dies can never reach this block, and disabling
		// it here makes the block run only once.
		if (time <  1f && licznik.enabled) {
			licznik.enabled = false;
			Time.timeScale = 0;
			Tools.showPanel ("Panel");
			PlayerPrefs.SetInt ("Mission", 1);
			GameObject gx = GameObject.Find ("Grey");
			if (gx != null) {
				gx.GetComponent<Image>().color = new Color(1f,1f ,1f,1f);
			}
			if (!savedAchievement){
				saveAchievements("ACHIEVEMENT_ID_MISSION_1");
				savedAchievement = true;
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
