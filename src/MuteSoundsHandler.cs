/*
 * Keeps a sound on/off state in a static flag and in PlayerPrefs, and shows a matching icon on
 * "Button-sounds".
 */
using UnityEngine;
using UnityEngine.UI;
public class MuteSoundsHandler : MonoBehaviour {
	private static bool soundOn;
	void setSprite() {
		Button b = GameObject.Find ("Button-sounds").GetComponent<Button>();
		SpriteState state =  new SpriteState();
		state.disabledSprite = b.spriteState.disabledSprite; // global disabled sprite
		state.pressedSprite = b.spriteState.pressedSprite; // global pressed sprite
		
		Sprite icon;
		
		if(soundOn) {
			icon = Resources.Load<Sprite>("menu-sound-1");
		} else {
			icon = Resources.Load<Sprite>("menu-sound-3");
		}
		
		Image image = GameObject.Find ("Button-sounds").GetComponent<Image>();
		image.sprite = icon;
		
		// Every state uses the same icon as the image, so touching the button does not change its
		// look.
		state.highlightedSprite = icon;
		state.pressedSprite = icon;
		state.disabledSprite = icon;
		
		
		b.spriteState = state;
	}	
	
	void Start () {
		// A missing key reads as 0, so the flag starts off here; only Mute changes
		// AudioListener.volume.
		soundOn = PlayerPrefs.GetInt ("music_on_off_state") == 1;
		setSprite ();
	}
	
	public void Mute() {
		soundOn = !soundOn;
		AudioListener.volume = (soundOn) ? 1f : 0f;
		PlayerPrefs.SetInt ("music_on_off_state", (soundOn) ? 1 : 0);
		setSprite ();
	}
}
