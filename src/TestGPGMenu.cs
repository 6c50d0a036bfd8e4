/*
 * Draws an immediate-mode test menu with buttons to sign in, report a standard or incremental
 * achievement, post a score, open the leaderboard and achievement screens, and sign out. Start
 * must run first so that Social.Active is the Play Games platform, because several buttons cast
 * Social.Active to PlayGamesPlatform and that cast would throw otherwise. The three buttons that
 * report progress or scores first check Social.localUser.authenticated and do nothing when the
 * user is not signed in.
 */
using GooglePlayGames;
using UnityEngine;


/// <summary>
/// Contains code to interact with Google Play Games. 
/// </summary>
public class TestGPGMenu : MonoBehaviour
{
    public int incrementalCount = 5;
    /// <summary>
    /// These IDs are passed to the Play Games calls below and must match IDs configured for the
    /// game in Play Games Services.
    /// </summary>
    private string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
    private string achievement = "ACHIEVEMENT_ID_PLACEHOLDER";
    private string incremental = "INCREMENTAL_ACHIEVEMENT_ID_PLACEHOLDER";



    void Start ()
    {
		PlayGamesPlatform.Activate ();
	}

    /// <summary>
    /// Draws the GUI.
    /// </summary>
    public void OnGUI ()
    {

        // The area covers the whole screen. The Begin calls must stay paired with the End calls at
        // the bottom, because OnGUI runs several times per frame for layout and repaint events.
        GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical ("box");

		GUILayout.Label("Official Google Play Games Services");

		GUILayout.Space (20);

        if (GUILayout.Button ("Log In" )) {
            //We assign the callback here and only use the success bool parameter.
            Social.localUser.Authenticate ((bool success) => {
				if(success)
				{
					Debug.Log("You've successfully logged in");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
            });
        }

        GUILayout.Space(20);
        if (GUILayout.Button ("Unlock Achievement" )) {
            if (Social.localUser.authenticated) {
                //we report standard achievement progress here using the API.
                Social.ReportProgress (achievement, 100.0f, (bool success) => {
                    if(success)
                    {
						Debug.Log("You've successfully logged in");
					}
					else {
						Debug.Log("Login failed for some reason");
					}
                });
            }
        }
        GUILayout.Space(20);
		
		if (GUILayout.Button ("Press " + incrementalCount + "more times to unlock incremental acheivment")) {
			// Adds 5 steps to the incremental achievement, and the callback ignores the result.
			if (Social.localUser.authenticated) {
				((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement(incremental, 5,(bool success) => {
					//this gets called when our icremental method has returned and been enacted
				});
			}
		}

        GUILayout.Space(20);

        if (GUILayout.Button ("Post your 1000 points to the leaderboard" )) {
            if (Social.localUser.authenticated) {
                // The leaderboard the score was posted to opens only after the report succeeds; on
                // failure nothing is shown.
                Social.ReportScore (1000, leaderboard, (bool success) => {
                    if (success) {
						((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                    }
                });

            }
        }

        GUILayout.Space(20);





        if (GUILayout.Button ("Show Leaderboard" )) {
            // Called without an ID, this opens the screen listing all leaderboards.
            Social.ShowLeaderboardUI ();

        }

		GUILayout.Space (20);

		if (GUILayout.Button ("Show Specific Leaderboard" )) {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
		}

		GUILayout.Space (20);

		if (GUILayout.Button ("Show Achievments" )) {
			Social.ShowAchievementsUI ();

		}

        GUILayout.Space(20);
		
		// Sign Out runs with no authentication check.
		if (GUILayout.Button ("Sign Out")) {
			((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
		}

        GUILayout.EndVertical();
        GUILayout.EndArea();

    }




}
