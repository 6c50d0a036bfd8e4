/*
 * Keeps one persistent object that serves full-screen adverts from two sources: a Google Mobile
 * Ads interstitial, and a house advert whose JSON description and image are downloaded from AdUrl
 * and drawn as a UI overlay on the Canvas. The interstitial is requested at Start and requested
 * again after each show or load failure. loadAd starts WaitForAdJSON, which may start
 * WaitForAdImage, and AdLoaded turns true once a texture is ready. showAd builds the overlay,
 * fetches the next advert at once, and leaves Update to run the close-button countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityAndroid;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class ReklamaCombo : MonoBehaviour {
	
	private MobilecoreAndroid mMobilecoreAndroid;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	/*PUT ADS URL  WITH ID / COUNTRY CODE "?id=FOLDER/GAME_ID&user=USER_ID"*/
	private string AdUrl = "http://ads.example/ads/interstitial.php?id=com.dravitra.game&user=114";
	private string admobId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	private string AdLink=string.Empty;
    	private string ImgUrl=string.Empty;
	
	private GameObject AdContainer=null;
	private GameObject AdImageButton=null;
    	private GameObject AdCloseButton=null;
	private GameObject AdCloseTimer=null;
	
	private Texture2D adTexture=null;
	
	public bool AdLoaded = false;
	public bool AdVisible = false;
	
	private bool CloseButtonHidden = true;
	private float closeButtonTime; 
	
	/// <summary>
	/// Holds the first instance's GameObject; Awake destroys any later copy so only one serves
	/// adverts.
	/// </summary>
	static GameObject instance = null;
	
	void Awake()
	{
		if(instance == null)
		{
			instance = gameObject;
		}
		else
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		preloadAdmob();
		loadAd();
	}
	
    	public void AdvertisementClosed(object sender, System.EventArgs args)
	{ 
		interstitial.Destroy();
	}
	
    	/// <summary>
    	/// A failed load replaces the interstitial and requests again at once, with no retry limit
    	/// or delay.
    	/// </summary>
    	public void AdvertisementFailedToLoad(object sender,  System.EventArgs args)
	{
		print("Ad failed to load event.");
		preloadAdmob();
	}
	
	/// <summary>
	/// Each call creates a new interstitial, subscribes both handlers and starts an asynchronous
	/// load, so IsLoaded turns true only some time later.
	/// </summary>
	public void preloadAdmob()
	{
		interstitial = new InterstitialAd(admobId);
		interstitial.AdFailedToLoad += AdvertisementFailedToLoad;
        		interstitial.AdClosed += AdvertisementClosed;
		AdRequest request = new AdRequest.Builder()
                		          .AddKeyword("game")
				    .AddExtra("color_bg", "FFFFFF")
			               .Build();
		interstitial.LoadAd(request);
	}
	
    	/// <summary>
    	/// Returns true only when the Google interstitial has loaded; it is then shown and the next
    	/// one requested. Otherwise the fallback SDK object is built on the first such call only
    	/// and asked to show its interstitial, and false is returned either way.
    	/// </summary>
    	public bool showAdmob()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			preloadAdmob();
			return true;
		}
		if(mMobilecoreAndroid == null)
		{
			MobilecoreUserProperties mUserProperties = new MobilecoreUserProperties();
			mUserProperties.setAgeRange(12, 40);
			mUserProperties.setGender(1);
			string[] Options = {"INTERSTITIAL" ,"DIRECT_TO_MARKET" ,"STICKEEZ"};
  			mMobilecoreAndroid = new MobilecoreAndroid("YOUR_MOBILECORE_DEV_HASH" ,1 ,gameObject ,mUserProperties ,Options);
			mMobilecoreAndroid.ShowInterstitial();
			
		}
		print("AdMob: Advertisement (fullscreen) is not ready yet!.");
		return false;
	}
	
	IEnumerator WaitForAdJSON(WWW www)
    	{
        		// Wait for download to complete
        		yield return www;
        		if (www.error == null)
        		{
			string jsonString = www.text;
            			// The JSON must be an object with "img", "url" and "on"; the unboxing cast
            			// below requires "on" to parse as a long.
            			Dictionary<string, object> adLinkData = AssemblyCSharp.Json.Deserialize(jsonString) as Dictionary<string, object>;
            			ImgUrl = (string)adLinkData["img"];
			string newAdLink = (string)adLinkData["url"];
			long is_ad_visible = (long)adLinkData["on"];
			
			// When "on" is not 1 the overlay is closed and AdLoaded stays false, as loadAd left
			// it.
			if(is_ad_visible == 1)
			{
				// With the same link and a texture still held, the image is not downloaded again.
				if(AdLink == newAdLink && adTexture != null)
				{
					AdLoaded = true;
					print("Dravitra Advert was already loaded :)");
				} else 
				{
					AdLink = newAdLink;
					WWW wwwImage = new WWW(ImgUrl);
			
					StartCoroutine(WaitForAdImage(wwwImage));
				}
			} else closeAd();		
        		} else
        		{ 
           				// On a network error the whole fetch restarts at once through loadAd.
           				print("Connection for JSON ad link error: " + www.error);
				closeAd();
				loadAd();
        		}     
    	}
	
    	IEnumerator WaitForAdImage(WWW www)
    	{
        		// Wait for download to complete
        		yield return www;
       		// assign texture
        		if (www.error != null) 
        		{   
           				print("Connection for Advertisement Image failed: " + www.error);
           				adTexture = null;
				AdLoaded = false;
				closeAd();
				loadAd();
        		}
        		else
        		{
	            			// The 128x128 size is only a start, because LoadImageIntoTexture
	            			// resizes the texture to the downloaded image, and showAd reads that
	            			// size.
	            			adTexture = new Texture2D(128, 128);
            			www.LoadImageIntoTexture(adTexture);
				AdLoaded = true;
			print("Dravitra Advert loaded :)");
        	}       
    	}
	
	public void closeAd()
	{
		if(AdContainer!=null)
		{
			Destroy(AdContainer); 
		}
		AdContainer = null;
		AdVisible=false;
	}
	
	public void loadAd()
	{
		// AdLoaded stays false until the new advert's texture is ready, so showAd refuses to show
		// anything during a fetch.
		AdLoaded = false;
		WWW www = new WWW(AdUrl);
        		StartCoroutine(WaitForAdJSON(www));
	}
	
	/// <summary>
	/// Builds the overlay under the object named Canvas. It holds a full-screen background, a white
	/// frame border pixels wider on each side, a clickable advert image, a close button centred on
	/// the image's top-right corner and, when CloseTimer is set, a countdown text over that button.
	/// </summary>
	private void createAdContainer(int adWidth, int adHeight, bool resizeToFitscreen, bool CloseTimer)
	{
		int border = 2;
		// The close button's side is the shorter screen side divided by 9.6, so a 1080x1920 screen
		// gives 112.
		int closeButtonWidth =  (int)(Mathf.Min(Screen.height,Screen.width)/9.6f);
		Vector2 closeButtonOffset = new Vector2(0,0);
		
		GameObject canvas = GameObject.Find("Canvas");
		if(canvas==null)
		{
			print("Advertisement error: cant fint game canvas!!!");
		}
		AdContainer = new GameObject("Advertisement - full screen", typeof(RectTransform));
		AdContainer.AddComponent<CanvasRenderer>();
		AdContainer.AddComponent<Image>();
		AdContainer.transform.SetParent(canvas.transform);
		AdContainer.transform.position = new Vector2(0,0);
		AdContainer.GetComponent<RectTransform>().sizeDelta =  new Vector2(Screen.width,Screen.height);
		AdContainer.GetComponent<RectTransform>().anchoredPosition =  new Vector2(0,0);
		AdContainer.GetComponent<Image>().sprite = Resources.Load<Sprite>("adBackground");
		
		int x = (int)(Screen.width / 24.0f);
		int y = (int)(Screen.height / 40.0f);
		
		int resizedAdWidth; 
		int resizedAdHeight;
		// Fitting keeps the aspect ratio within the room left for the border, half the close
		// button and a margin of x or y. On 1080x1920, hMax = 1080-8-56-45 = 971 and vMax =
		// 1920-8-56-48 = 1808. A 480x320 image at height 1808 would be 2712 wide, so it becomes
		// 971 wide and 647 high.
		if(resizeToFitscreen)
		{	
			int hMax = Screen.width - 4 * border - closeButtonWidth/2 - x;
			int vMax = Screen.height - 4 * border - closeButtonWidth/2 - y;
			resizedAdHeight = vMax;
			resizedAdWidth = (int)(((float)vMax) / adHeight * adWidth);
			if (resizedAdWidth > hMax)
			{
				resizedAdHeight = (int)(((float)hMax) / adWidth * adHeight);
				resizedAdWidth = hMax;
			}
		} else
		{
			resizedAdWidth = adWidth;
			resizedAdHeight = adHeight;
		}
		
		GameObject border_panel = new GameObject("Border", typeof(RectTransform));
		border_panel.AddComponent<CanvasRenderer>();
		border_panel.AddComponent<Image>();
		border_panel.transform.SetParent(AdContainer.transform);
		border_panel.transform.position = new Vector2(0,0);
		border_panel.GetComponent<RectTransform>().sizeDelta =  new Vector2(resizedAdWidth+2*border,resizedAdHeight+2*border);
		border_panel.GetComponent<RectTransform>().anchoredPosition =  new Vector2(0,0);
		border_panel.GetComponent<Image>().color = new Color(1,1,1,1);
		
		
		
		AdImageButton = new GameObject("Ad image button", typeof(RectTransform));
		AdImageButton.AddComponent<Button>();
		AdImageButton.AddComponent<CanvasRenderer>();
		AdImageButton.AddComponent<Image>();
		AdImageButton.transform.SetParent(AdContainer.transform);
		AdImageButton.transform.position = new Vector2(0,0);
		AdImageButton.GetComponent<RectTransform>().sizeDelta =  new Vector2(resizedAdWidth,resizedAdHeight);
		AdImageButton.GetComponent<RectTransform>().anchoredPosition =  new Vector2(0,0);
		// Sprite.Create needs the rect to lie within the texture, so adTexture must have the
		// resized size after this call.
		TextureScale.Bilinear(adTexture,resizedAdWidth,resizedAdHeight);
		adTexture.wrapMode = TextureWrapMode.Clamp;
		AdImageButton.GetComponent<Image>().sprite = Sprite.Create(adTexture,new Rect(0,0,resizedAdWidth,resizedAdHeight), new Vector2(0,0),100);
		
		AdCloseButton = new GameObject("Close Ad Button", typeof(RectTransform));
		AdCloseButton.AddComponent<Button>();
		AdCloseButton.AddComponent<CanvasRenderer>();
		AdCloseButton.AddComponent<Image>();
		AdCloseButton.transform.SetParent(AdContainer.transform);
		AdCloseButton.transform.position = new Vector2(0,0);
		AdCloseButton.GetComponent<RectTransform>().sizeDelta =  new Vector2(closeButtonWidth,closeButtonWidth);
		// A new RectTransform has its anchors and pivot at the centre, so offsetting by half the
		// image size puts the button's centre on the image's top-right corner.
		AdCloseButton.GetComponent<RectTransform>().anchoredPosition =  new Vector2(resizedAdWidth/2 + closeButtonOffset.x, resizedAdHeight/2 + closeButtonOffset.y);
		AdCloseButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button-cancel-advert-empty");
		AdCloseButton.SetActive(true);
		{
			Button closeButton = AdCloseButton.GetComponent<Button>();
			closeButton.targetGraphic = AdCloseButton.GetComponent<Image>();
			closeButton.transition = Selectable.Transition.SpriteSwap;
			SpriteState spriteState = new SpriteState();
			spriteState.disabledSprite = Resources.Load<Sprite>("button-cancel-advert-1");
			spriteState.highlightedSprite = null;
			spriteState.pressedSprite = Resources.Load<Sprite>("button-cancel-advert-3");
			closeButton.spriteState = spriteState;
		}
		AdCloseButton.GetComponent<Button>().onClick.RemoveAllListeners();
		GameObject cpy = AdContainer;
		// The container is captured so this handler destroys this overlay even if AdContainer is
		// reassigned. It clears AdVisible too; closeAd is attached only after the delay.
		AdCloseButton.GetComponent<Button>().onClick.AddListener(delegate() {
			Destroy(cpy); 
			AdVisible=false;
		});
		if(CloseTimer)
		{
			AdCloseTimer = new GameObject("Close Timer", typeof(RectTransform));
			AdCloseTimer.AddComponent<CanvasRenderer>();
			AdCloseTimer.transform.SetParent(AdContainer.transform);
			AdCloseTimer.transform.position = new Vector2(0,0);
			AdCloseTimer.GetComponent<RectTransform>().sizeDelta =  new Vector2(closeButtonWidth,closeButtonWidth);
			AdCloseTimer.GetComponent<RectTransform>().anchoredPosition =  new Vector2(resizedAdWidth/2 + closeButtonOffset.x, resizedAdHeight/2 + closeButtonOffset.y);
			Text txt = AdCloseTimer.AddComponent<Text>();
			txt.text = string.Empty;
			txt.font = Resources.Load<Font>("zorque");
			txt.fontSize = (int)(closeButtonWidth * 0.75f);
			txt.color = Color.white;
			txt.alignment = TextAnchor.MiddleCenter;
		} else
		{
			AdCloseTimer = null;
		}
		
	}
	
	
	/// <summary>
	/// Only logs when AdLoaded is false. closeButtonTime is absolute, so showAd(3) at Time.time 10
	/// gives 13. The trailing loadAd clears AdLoaded, so another call shows nothing until the next
	/// advert arrives.
	/// </summary>
	public void showAd(float timeToShowCloseButton)
	{
		if(AdLoaded == false)
		{
			print("Ad not loaded!!!");
		} else
		{
			createAdContainer(adTexture.width, adTexture.height, true, timeToShowCloseButton>0);
			StartCoroutine(AdLinkActivate());
			AdVisible = true;
			CloseButtonHidden = true;
			closeButtonTime = Time.time + timeToShowCloseButton;
			
			loadAd();
		}
	}
	
	/// <summary>
	/// Taps on the advert image do nothing for the first second; after that they open a store page
	/// using the kept link as its id.
	/// </summary>
	IEnumerator AdLinkActivate() 
	{
		// The shown advert's link is kept before showAd's loadAd can replace AdLink.
		string link = AdLink;
		yield return new WaitForSeconds(1f);
		// The advert may have been closed during that second.
		if(!AdImageButton) yield break;
		AdImageButton.GetComponent<Button>().onClick.RemoveAllListeners();
		AdImageButton.GetComponent<Button>().onClick.AddListener(delegate { Application.OpenURL("https://play.google.com/store/apps/details?id=" + link);});
	}
	
    	/// <summary>
    	/// While an advert is visible, the first branch runs once when the delay ends, guarded by
    	/// CloseButtonHidden. It attaches closeAd, swaps the sprite and removes the countdown.
    	/// </summary>
    	void Update()
	{
		
		if(AdVisible == true)
		{
			if(Time.time >= closeButtonTime && CloseButtonHidden==true)
			{
				CloseButtonHidden = false;
				if(AdCloseButton)
				{
					AdCloseButton.GetComponent<Button>().onClick.AddListener(delegate { closeAd(); });
					AdCloseButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button-cancel-advert-3");
					AdCloseButton.SetActive(true);
				}
				if(AdCloseTimer != null)
				{
					Destroy(AdCloseTimer);
				}
			}
			else
			{
				// Shows whole seconds left plus one, so 2.3 s left gives 3. Once the timer is
				// destroyed, Unity's null check matches it, so the later negative counts are not
				// written.
				int timeLeft = (int)(closeButtonTime - Time.time) + 1;
				
				if(AdCloseTimer != null)
				{
					AdCloseTimer.GetComponent<Text>().text = string.Empty + timeLeft;
				}
			}
		}
	}
}
