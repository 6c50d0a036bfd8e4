using UnityEngine;
using UnityEngine.UI;

public class TapToStartScript : MonoBehaviour {

	public Text count;
	public Text tekst;
	// Use this for initialization
	void Start () {
		
		// Play stays frozen until the first press, while Update still runs at timeScale 0.
		Time.timeScale = 0;
		count.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton (0))
		{
			count.enabled = true;
			tekst.enabled = false;
			Time.timeScale = 1;
			// Disabling the script stops further checks after the first press.
			enabled = false;
			
		}
		
		
	}
}
