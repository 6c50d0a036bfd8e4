/*
 * Scores the player by survival time while PlayerCollision reports alive; after death it enlarges
 * the score label, may request an ad, stores a new high score and submits to the leaderboard.
 * Awake initialises the Facebook SDK, which postScoreOnFacebook needs to share LastScore.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Facebook;


public class Score : MonoBehaviour
{
	private float score = 0;
	/// <summary>
	/// Static, so it outlives this instance; Start clears it each round, and it stops repeated ad
	/// requests after one death.
	/// </summary>
	private static bool adShowed = false;
	private float timer;
	private float startTimer = 3.0f;
	public Text text;
	private PlayerCollision IsAlive;
	public int LastScore;
	public int highscore;
	private int AdCounter;
	private int AdDisplayAtCounter = 4;
	private int AdAfterScore = 20;
	private GooglePlayServices GooglePlay;
	private bool leaderBoardSaved = false;
	private int gamesPlayed;
	private float checkAchievementTimer = -1.0f;

	void Start ()
	{

		if(GameObject.Find("PlayServices") != null)
		{
		GooglePlay = GameObject.Find("PlayServices").GetComponent<GooglePlayServices>();
		}

		// The played-games count is stored per signed-in social user id and bumped on every scene
		// start.
		gamesPlayed = PlayerPrefs.GetInt("playedGames_"+Social.localUser.id);
		gamesPlayed++;
		PlayerPrefs.SetInt("playedGames_"+Social.localUser.id, gamesPlayed);
		PlayerPrefs.Save();

		score = 0;
		IsAlive = GameObject.Find("Player").GetComponent<PlayerCollision>();

		highscore = PlayerPrefs.GetInt("score");

		adShowed = false;
		// Counts rounds since the last displayed ad; it is reset only when showAdmob reports
		// success.
		AdCounter = PlayerPrefs.GetInt("AdCounter");
		AdCounter++;
		PlayerPrefs.SetInt("AdCounter",AdCounter);

	}


	void FixedUpdate ()
	{
		if (IsAlive.live) {
				timer = timer + Time.deltaTime;

				if (timer >= startTimer) {
						// Score stays 0 for three seconds, then jumps in: timer 3 gives (3-2)*0.75
						// = 0.75, shown as 0; timer 10 gives 6.
						score = (timer - 2) * 0.75f;
				}
				text.text = "S C O R E :  " + (int)(score);

				LastScore = (int)score;

			// lets check achievements twice a second
			if(	checkAchievementTimer < Time.time
				&& Application.loadedLevelName == "ranked")
			{
				// Limits achievement checks on the ranked level to one per half second.
				checkAchievementTimer = Time.time + 0.5f;
				print ("checking achievements");
				if( GooglePlay != null)
				{
					GooglePlay.saveAchievements(LastScore);
				}
			}
				
		} else {
				// Runs on every fixed step after death, centring and enlarging the label on the
				// panel.
				text.transform.SetParent (GameObject.Find ("Panel").transform);
				text.rectTransform.anchoredPosition = new Vector3 (8, 25, 0);
				text.rectTransform.sizeDelta = new Vector2 (300, 50);
				text.rectTransform.anchorMin = new Vector2 (0.5f, 0.5f);
				text.rectTransform.anchorMax = new Vector2 (0.5f, 0.5f);
				text.alignment = TextAnchor.MiddleCenter;
				text.fontSize = 100;

						if (!adShowed) {
								// Requests an ad on the fourth round since the last shown ad, or
								// sooner if this round scored 20 or more.
								if (this.AdCounter >= this.AdDisplayAtCounter || (int)(this.score) >= AdAfterScore) {
										adShowed = true;
										GameObject reklama = GameObject.Find ("Reklama");
										if (reklama != null) {
												bool didShowAd = reklama.GetComponent<ReklamaCombo> ().showAdmob ();
						if(didShowAd)
						{
							this.AdCounter = 0;
							PlayerPrefs.SetInt ("AdCounter", AdCounter);
						}
												
										}
								}
						}

				// Compares against the high score read once in Start.
				if (LastScore > highscore) {
						PlayerPrefs.SetInt ("score", LastScore);
						PlayerPrefs.Save ();
				}

		// Submits once per scene instance, only after death is confirmed.
		if(!leaderBoardSaved 
				&& Application.loadedLevelName == "ranked" 
				&& IsAlive.death_confirmed)
		{
			leaderBoardSaved = true;
			if( GooglePlay != null)
			{
				GooglePlay.saveScoreToleaderBoard(LastScore);
			}

		}
	
					
				}

	}

	void Awake(){
		FB.Init (OnInitComplete, OnHideUnity, null);
	}

	void OnInitComplete(){
		Debug.Log ("Score - FB inited");
	}

	/// <summary>
	/// Pauses game time while the SDK hides the game.
	/// </summary>
	void OnHideUnity(bool isGameShown){
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	void LogCallback(FBResult response)
	{
		Debug.Log(response.Text);
	}
	
	/// <summary>
	/// When not logged in, it requests publish permission and ScoreAuthCallback posts the same feed
	/// after login.
	/// </summary>
	public void postScoreOnFacebook(){
		if(FB.IsLoggedIn){
			FB.Feed( 
				string.Empty, 
				"https://social.example/gravitygame", 
				"Laika - gravity dog",
				string.Empty,
				"Check out this amazing game, My Score: "+LastScore,
				"http://images.example/share.jpg",
				string.Empty,
				"Download Laika - gravity dog for Android phone", 
				"http://store.example/apps/details?id=com.studio.game", 
				string.Empty, null, 
				LogCallback);
		}else{
			FB.Login ("publish_actions", ScoreAuthCallback);
		}
	}
	
	void ScoreAuthCallback(FBResult results)
	{
		if (FB.IsLoggedIn) {
			FB.Feed( 
				string.Empty, 
				"https://social.example/gravitygame", 
				"Laika - gravity dog",
				string.Empty,
				"Check out this amazing game, My Score: "+LastScore,
				"http://images.example/share.jpg",
				string.Empty,
				"Download Laika - gravity dog for Android phone", 
				"http://store.example/apps/details?id=com.studio.game", 
				string.Empty, null, 
				LogCallback);
		}else{
			Debug.Log("Score - FB not Authorized");
		}
	}
}
