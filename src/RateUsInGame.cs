/*
 * Counts game sessions in PlayerPrefs and, once the player's death is confirmed after enough
 * sessions, swaps the game-over panel for a rating prompt whose buttons bring the game-over panel
 * back. Never and GoToSite store a flag that stops the prompt for good.
 */
using UnityEngine;
using UnityEngine.UI;
public class RateUsInGame : MonoBehaviour {
	public string rateUsLink = "https://play.google.com/store/apps/details?id=com.dravitra.game";
	
	private CanvasGroup panelRateUS;
	private CanvasGroup panelGameOver;
	
	private PlayerCollision IsAlive;
	
	private int RateAfterGames = 5;
	private int RateCounter;
	
	public bool isShown;
	
	/// <summary>
	/// Panels are hidden through their CanvasGroup, so they stay active but become invisible and
	/// ignore clicks.
	/// </summary>
	private void hidePanel(CanvasGroup panel)
	{ 
		panel.alpha = 0;
		panel.interactable = false;
		panel.blocksRaycasts = false;
	}
	
	private void showPanel(CanvasGroup panel)
	{
		panel.alpha = 1;
		panel.interactable = true;
		panel.blocksRaycasts = true;
	}
	void Start ()
	{
		// GetInt yields 0 for a missing key, so the first run stores 1.
		RateCounter = PlayerPrefs.GetInt("RateCounter");
		RateCounter++;
		PlayerPrefs.SetInt("RateCounter", RateCounter);
		IsAlive = GameObject.Find("Player").GetComponent<PlayerCollision>();
		panelGameOver = GameObject.Find("Panel").GetComponent<CanvasGroup>();
		panelRateUS = GameObject.Find("Panel-RateUs").GetComponent<CanvasGroup>();
	}
	
	
	
	
	void Update ()
	{
		if(IsAlive!=null)
		{
		// isShown blocks re-triggering on later frames. Resetting the counter means five more
		// Starts before the next prompt, with a threshold of 5.
		if(IsAlive.death_confirmed && RateCounter >= RateAfterGames && (isShown != true) && PlayerPrefs.GetInt("NeverRate") == 0)
		{
		isShown = true;
		showPanel(panelRateUS);
		hidePanel(panelGameOver);
			PlayerPrefs.SetInt("RateCounter", 0);
			RateCounter = 0;
		}
		}
	}
	
	
	
	
	
	public void Never()
	{
		isShown = false;
		PlayerPrefs.SetInt("NeverRate", 1);
		hidePanel(panelRateUS);
		showPanel(panelGameOver);
	}
	
	
	public void Later()
	{
		isShown = false;
		hidePanel(panelRateUS);
		showPanel(panelGameOver);
	}
	
	public void GoToSite()
	{
		isShown = false;
		Application.OpenURL(rateUsLink);
		PlayerPrefs.SetInt("NeverRate", 1);
		
		hidePanel(panelRateUS);
		showPanel(panelGameOver);
	}
}
