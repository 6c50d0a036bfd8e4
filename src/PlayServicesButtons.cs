/*
 * Forwards leaderboard, achievement and sign-in clicks to a GooglePlayServices component on the
 * "PlayServices" object; if that object or component is absent, every click does nothing.
 */
using UnityEngine;

public class PlayServicesButtons : MonoBehaviour {

	GameObject servicesObject;
	GooglePlayServices googlePlayHandler;

	void Start () {
		servicesObject 		= GameObject.Find("PlayServices");

		if (servicesObject != null) {
			googlePlayHandler 	= servicesObject.GetComponent<GooglePlayServices> ();
		}
	}

	public void ClickLeaderBoard() {
		if (googlePlayHandler != null) {
			googlePlayHandler.showLeaderBoard ();
		}
	}

	public void ClickAchievement() {
		if (googlePlayHandler != null) {
			googlePlayHandler.showAchievements ();
		}
	}

	public void ClickLogin() {
		if (googlePlayHandler != null) {
			googlePlayHandler.signInOutClick ();
		}
	}
	

}
