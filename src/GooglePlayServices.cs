using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Play Games handler that lasts across scenes: signs in at start, shows the leaderboard and the
/// achievements, and reports the ranked score achievements and the leaderboard score.
/// </summary>
public class GooglePlayServices : MonoBehaviour {

	public string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	public int[] scoreThresholds = {10, 25, 50, 100};
	public string[] scoreAchievements = {"ACHIEVEMENT_ID_SCORE_10", "ACHIEVEMENT_ID_SCORE_25", "ACHIEVEMENT_ID_SCORE_50", "ACHIEVEMENT_ID_SCORE_100"};
	private bool[] reported;

	static GameObject instance = null;

	void Awake() {
		// Only the first instance is kept, as in ReklamaCombo.
		if(instance == null) {
			instance = gameObject;
		} else {
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		reported = new bool[scoreThresholds.Length];
		PlayGamesPlatform.Activate ();
		signedIn (() => {});
	}

	// Runs the action when signed in, signing in first when needed; a failed sign-in does nothing.
	void signedIn(System.Action action) {
		if(Social.localUser.authenticated) {
			action();
		} else {
			Social.localUser.Authenticate((bool success) => {
				if(success) {
					action();
				}
			});
		}
	}

	public void showLeaderBoard() {
		signedIn (() => ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard));
	}

	public void showAchievements() {
		signedIn (() => Social.ShowAchievementsUI());
	}

	public void signInOutClick() {
		if(Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).SignOut();
		} else {
			signedIn (() => {});
		}
	}

	// Each score achievement is reported once, when the score first reaches its threshold.
	public void saveAchievements(int score) {
		for(int i = 0; i < scoreThresholds.Length; i++) {
			int n = i;
			if(!reported[n] && score >= scoreThresholds[n]) {
				signedIn (() => Social.ReportProgress(scoreAchievements[n], 100, (bool success) => {
					if(success) {
						reported[n] = true;
					} else {
						Debug.Log("cant set achievement");
					}
				}));
			}
		}
	}

	public void saveScoreToleaderBoard(int score) {
		signedIn (() => Social.ReportScore(score, leaderboard, (bool success) => {
			if(!success) {
				Debug.Log("cant post score");
			}
		}));
	}
}
