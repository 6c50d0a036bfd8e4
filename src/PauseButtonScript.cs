/*
 * Shows the pause button only while the game runs and the player is live, and opens or closes the
 * "Panel-Pause" canvas group while stopping or resuming time.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseButtonScript : MonoBehaviour {

    // attributes
    public GameObject guzik;
	GameObject panel;
	RectTransform pozycja;
	GameObject ButtonPause;
	PlayerCollision IsAlive;
	private Image background;
	private Canvas canvas;

	public void Awake() 
	{
		// Both references are cached here because GameObject.Find does not return inactive
		// objects, and Update deactivates the button.
		ButtonPause = GameObject.Find ("Button-Pause");	
		IsAlive = GameObject.Find ("Player").GetComponent<PlayerCollision>(); 
	}

	public void Update() {
		// After the Player is destroyed, IsAlive compares equal to null and the button is left as
		// it was last set.
		if(ButtonPause == null || IsAlive == null) {
			return;
		}

		if(Time.timeScale == 0) {
			ButtonPause.SetActive(false);
		} else {
			ButtonPause.SetActive(IsAlive.live);
		}
	}
	
	public void Pause() 
	{
		panel = GameObject.Find ("Panel-Pause");
		panel.GetComponent<CanvasGroup>().alpha = 1f;
		panel.GetComponent<CanvasGroup>().blocksRaycasts = true;
		panel.GetComponent<CanvasGroup>().interactable = true;
		Time.timeScale = 0;
		GameObject gx = GameObject.Find ("Grey");
		if (gx != null) {
			gx.GetComponent<Image>().color = new Color(1f,1f ,1f,1f);
		}

	}
    
    public void Unpause()
	{
		panel = GameObject.Find ("Panel-Pause");
		panel.GetComponent<CanvasGroup>().alpha = 0f;
		panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
		panel.GetComponent<CanvasGroup>().interactable = false;
		Time.timeScale = 1;
		GameObject gx = GameObject.Find ("Grey");
		if (gx != null) {
			gx.GetComponent<Image>().color = new Color(1f,1f ,1f,0f);
		}
	}
}
