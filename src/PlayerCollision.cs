/*
 * Decides when the player dies and drives the end-of-round screen. A hit on an Obstacle, Field or
 * Interior object, or leaving the vertical bounds, sets live to false once. It also freezes every
 * tagged obstacle and field, destroys the spawner and the player's Rigidbody2D, and sets
 * movement.speed to 0. After a hit the player lingers 2.3 seconds for its death animation, while
 * Update clears the screen and shows "Panel" at 2.2 seconds. Off screen, the player is destroyed
 * at once and the cleanup runs immediately. The mission, pause and controller scripts read live.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class PlayerCollision : MonoBehaviour
{	
	const int state_death = 1; // animation state fo dying
	const int state_idle = 0; // default animation state
	const int state_field = 2; // another variation of dying
	private PlayerMovement movement;
	private Animator animator;
	private Object Spawner;
	private GameObject[] ObsObjects;
	private GameObject[] FieldObjects;
	private RateUsInGame panelRate;
	private GameObject panel;
	private GameObject go1;
	public bool live = true;
	public AudioClip hit;
	public AudioClip zap;
	private bool wait;
	private bool offScreen;
	private bool pokaz;
	private float licznik;

	public bool death_confirmed;

	void Start()
	{
		animator = GetComponent<Animator>();
		animator.SetInteger ("state", state_idle);
		movement = GetComponent<PlayerMovement> ();
		// panelRate is found only in the ranked and endless scenes; elsewhere it stays null and
		// this script never shows the end panel.
		if (Application.loadedLevelName == "ranked" || Application.loadedLevelName == "endless") {
			panelRate = GameObject.Find ("Panel-RateUs").GetComponent<RateUsInGame> ();
		}
		Spawner = GameObject.FindGameObjectWithTag ("ObsSpawner");
		panel = GameObject.Find ("Panel");
		panel.GetComponent<CanvasGroup> ().alpha = 0f;
		panel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		panel.GetComponent<CanvasGroup> ().interactable = false;
	}

    void Update()	
    {   
        // Refreshed every frame so the cleanup below also removes objects spawned after the death.
        ObsObjects = GameObject.FindGameObjectsWithTag("Obstacle");
        FieldObjects = GameObject.FindGameObjectsWithTag("Field");


        // Example: y = 8.1 or y = -5.6 ends the round through the off-screen path.
        if (transform.position.y < -5.5 || transform.position.y > 8) {
            gameOverOffScreen(); //statek poleciał za daleko
        }

        if (wait) {
            licznik += Time.deltaTime;
            // wait is never cleared, so this block repeats every frame from 2.2 seconds until the
            // player is destroyed at 2.3 seconds.
            if (licznik >= 2.2f) {
                foreach(GameObject go in ObsObjects) {
                    Destroy(go);
                }
                foreach (GameObject go in FieldObjects) {
                    Destroy(go);
                }
                if (panelRate != null) {
                    if (!panelRate.isShown) {
                        panel.GetComponent<CanvasGroup>().alpha = 1f;
                        panel.GetComponent<CanvasGroup>().blocksRaycasts = true;
                        panel.GetComponent<CanvasGroup>().interactable = true;
                    }
                    else {
                        panel.GetComponent<CanvasGroup>().alpha = 0f;
                        panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
                        panel.GetComponent<CanvasGroup>().interactable = false;
                    }
                }

                death_confirmed = true;
                GameObject gx = GameObject.Find("Grey");
                if (gx != null) {
                    gx.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                }
            }
        }

        // gameOverOffScreen sets offScreen from inside this same Update, so this block runs once
        // in that frame before the immediate Destroy removes the player.
        if (offScreen) {
            if (pokaz) {
                return;
            }
            foreach (GameObject go in ObsObjects) {
                Destroy(go);
            }
            foreach (GameObject go in FieldObjects) {
                Destroy(go);
            }
            if (Application.loadedLevelName == "ranked" || Application.loadedLevelName == "endless") {
                // panelRate was assigned in Start for these same two scenes.
                if (!panelRate.isShown) {
                    panel.GetComponent<CanvasGroup>().alpha = 1f;
                    panel.GetComponent<CanvasGroup>().blocksRaycasts = true;
                    panel.GetComponent<CanvasGroup>().interactable = true;
                }
                else {
                    panel.GetComponent<CanvasGroup>().alpha = 0f;
                    panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    panel.GetComponent<CanvasGroup>().interactable = false;
                }
            }
        }
    } 

	void OnCollisionEnter2D (Collision2D coll)  
	{
		if (coll.gameObject.tag == "Obstacle") {
			gameOver();
			// The Rigidbody2D destroyed in gameOver is still found here because Unity defers
			// Destroy to the end of the frame.
			GetComponent<Rigidbody2D>().gravityScale = 3f;
			animator.SetInteger ("state", state_death);
			audio.PlayOneShot (hit);
		}
		// An energy field plays the second death animation with zero gravity instead of the
		// falling one.
		if (coll.gameObject.tag == "Field") {
			gameOver();
			GetComponent<Rigidbody2D> ().gravityScale = 0f;
			animator.SetInteger ("state", state_field);
			audio.PlayOneShot (zap);
		}
		if (coll.gameObject.tag == "Interior") {
			gameOver();
			GetComponent<Rigidbody2D>().gravityScale = 3f;
			animator.SetInteger ("state", state_death);
			audio.PlayOneShot (hit);
		}
	}

	void gameOver()  
	{

		// The live guard means later collisions or bound checks repeat none of these steps.
		if (live) {
			live = false;

			ObsObjects = GameObject.FindGameObjectsWithTag ("Obstacle");
			FieldObjects = GameObject.FindGameObjectsWithTag ("Field");
			// Every Obstacle-tagged object must carry MeteoriteMovement and every Field-tagged one
			// EnergyFieldMovement, or GetComponent returns null and setting enabled throws.
			foreach (GameObject go in ObsObjects) {
				go.GetComponent<MeteoriteMovement> ().enabled = false;
			}
			foreach (GameObject go in FieldObjects) {
				go.GetComponent<EnergyFieldMovement> ().enabled = false;
			}
			wait = true;
			Destroy (Spawner);
			Destroy (GetComponent<Rigidbody2D> ());
			movement.speed = 0;

			// The 2.3-second delay outlasts the 2.2-second cleanup in Update, so the panel appears
			// before the player object disappears.
			Destroy (gameObject,2.3f);
			// Training scenes show "Panel2" and set the Grey image opaque at the moment of death;
			// the timed block in Update still runs afterwards.
			if (Application.loadedLevelName == "training" || Application.loadedLevelName == "training1" || Application.loadedLevelName == "training2") {
				death_confirmed = true;
				GameObject gx = GameObject.Find ("Grey");
				if (gx != null) {
					gx.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				}
				Tools.showPanel ("Panel2");

			}


		}
	}
	void gameOverOffScreen()  
	{
		
		if (live) {
			live = false;
			
			ObsObjects = GameObject.FindGameObjectsWithTag ("Obstacle");
			FieldObjects = GameObject.FindGameObjectsWithTag ("Field");
			foreach (GameObject go in ObsObjects) {
				go.GetComponent<MeteoriteMovement> ().enabled = false;
			}
			foreach (GameObject go in FieldObjects) {
				go.GetComponent<EnergyFieldMovement> ().enabled = false;
			}
			
			offScreen = true;
			Destroy (Spawner);
			Destroy (GetComponent<Rigidbody2D> ());
			movement.speed = 0;
            // With no delay the object is gone at the end of this frame, so the panel work follows
            // here instead of waiting in Update.
            Destroy(gameObject);
            if (pokaz) {
                return;
            }
            foreach (GameObject go in ObsObjects) {
                Destroy(go);
            }
            foreach (GameObject go in FieldObjects) {
                Destroy(go);
            }
            if (Application.loadedLevelName == "ranked" || Application.loadedLevelName == "endless") {
                if (!panelRate.isShown) {
                    panel.GetComponent<CanvasGroup>().alpha = 1f;
                    panel.GetComponent<CanvasGroup>().blocksRaycasts = true;
                    panel.GetComponent<CanvasGroup>().interactable = true;
                }
                else {
                    panel.GetComponent<CanvasGroup>().alpha = 0f;
                    panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    panel.GetComponent<CanvasGroup>().interactable = false;
                }
            }

            death_confirmed = true;
            GameObject gx = GameObject.Find("Grey");
            if (gx != null) {
                gx.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }

            if (Application.loadedLevelName == "training" || Application.loadedLevelName == "training1" || Application.loadedLevelName == "training2") {
                Tools.showPanel("Panel2");

            }


        }
    }
}
