/*
 * Builds a transparent black full-screen image on the Canvas, waits until the Animacja animator
 * has played its current state, then fades the image to opaque and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class fader : MonoBehaviour 
{

    GameObject canvas;
    GameObject fadeElement;

    /// <summary>
    /// The field is static, so every fader instance shares it, and setting it to null stops the
    /// fading.
    /// </summary>
    static Image img_fade = null;

    float time = 0f;
    bool fadeStarted = false;
    // Use this for initialization
    void Start ()
    {
		print ("sss");
        canvas = GameObject.Find("Canvas");
        if (canvas == null)
            print("Fader error: cant find game canvas!!!");

        
            fadeElement = new GameObject("Fader - full screen", typeof(RectTransform));
            img_fade = fadeElement.AddComponent<Image>();
            fadeElement.transform.SetParent(canvas.transform);
            fadeElement.transform.position = new Vector2(0, 0);
            fadeElement.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
            fadeElement.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);


        img_fade.color = new Color(0, 0, 0, 0);
        img_fade.canvasRenderer.SetColor(Color.black);
           
    }
	
	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime;

        // A normalizedTime above 1 means the state on layer 0 has played through once, and the
        // flag stops this reset from repeating.
        if (GameObject.Find("Animacja").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !fadeStarted)
        {
            img_fade.color = new Color(0, 0, 0, 0);
            fadeStarted = true;
        }

        if (img_fade == null || !fadeStarted)
            return;
        // Each frame alpha moves 2*deltaTime of the way to 1, about 3.3 percent at 60 fps, so it
        // passes 0.97 after roughly 1.75 seconds.
        img_fade.color = new Color(0, 0, 0, Mathf.Lerp(img_fade.color.a, 1f, Time.deltaTime * 2f));

        if (img_fade.color.a > 0.97f)
        {
            img_fade = null;
            Application.LoadLevel("menu");
        }

    }
}
