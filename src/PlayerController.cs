using UnityEngine;

/// <summary>
/// Flips gravity on each new touch, limited by a short cooldown after the last flip.
/// </summary>
public class PlayerController : MonoBehaviour {

	// attributes
	float timer;
	float cooldownTime = 0.1f;
	PlayerCollision IsAlive;
	public AudioClip jump;

	// methods

	void Start() {
		IsAlive = GameObject.Find("Player").GetComponent<PlayerCollision> ();

	}

	void Update () 
	{
		timer += Time.deltaTime;
		// 0.1 seconds between flips stops one touch from flipping twice in quick frames.
		if (timer < cooldownTime) {
			return;
		}
		// Only the first touch is checked; other fingers are ignored.
		if ((IsAlive.live) && (Input.touchCount > 0)) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					

						// to wykonuje akcje, a w sumie to odpowiedanie za inverswae grawitacji (na odwrot)
						// dziwne, ale dodajac gravity bez minusa, juz mi to robi cos odwrotnego, czyli jak na odwrot bylo
						GetComponent<Rigidbody2D> ().gravityScale = -GetComponent<Rigidbody2D> ().gravityScale;
					audio.PlayOneShot(jump);
						timer = 0;
				}
		} 
	} // update
} // class
