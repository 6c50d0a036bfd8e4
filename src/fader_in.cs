/*
 * Covers the Canvas with an opaque black full-screen image and fades it out. When done, it
 * destroys the image, sets fadeEnded, and calls showAd(3f) on the ReklamaCombo of the Reklama
 * object if one exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class fader_in : MonoBehaviour 
{

    GameObject canvas;
    GameObject fadeElement;

    static Image img_fade = null;

    float time = 0f;
    /// <summary>
    /// Becomes true once the image is gone, and other components can read it.
    /// </summary>
    public bool fadeEnded = false;
    // Use this for initialization
    void Start ()
    {
        canvas = GameObject.Find("Canvas");
        if (canvas == null)
            print("Fader error: cant find game canvas!!!");


        fadeElement = new GameObject("Fader - full screen", typeof(RectTransform));
        img_fade = fadeElement.AddComponent<Image>();
        fadeElement.transform.SetParent(canvas.transform);
        fadeElement.transform.position = new Vector2(0, 0);
        fadeElement.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        fadeElement.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);


        img_fade.color = new Color(0, 0, 0, 1);
        img_fade.canvasRenderer.SetColor(Color.black);
           
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The field is null after the fade completes, which stops further updates.
        if (img_fade == null)
            return;
        time += Time.deltaTime;
        // Each frame alpha moves 2*deltaTime of the way to 0, so at 60 fps it drops below 0.02
        // after about 1.9 seconds.
        img_fade.color = new Color(0, 0, 0, Mathf.Lerp(img_fade.color.a, 0f, Time.deltaTime * 2f));

        if (img_fade.color.a < 0.02f)
        {
            Destroy(fadeElement);
            Destroy(img_fade);
            img_fade = null;
            fadeEnded = true;

            GameObject reklama = GameObject.Find("Reklama");
            if (reklama != null)
            {
                reklama.GetComponent<ReklamaCombo>().showAd(3f);
            }
        }

    }
}
