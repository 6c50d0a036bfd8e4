/*
 * Moves the object right at speed units per second each frame, ramps its Rigidbody2D gravity
 * scale, and stops horizontal motion once live is false.
 */
using UnityEngine;
public class PlayerMovement : MonoBehaviour {
	public float speed = 1;
	private float RigidTimer = 1;
	private float timer1;

	private bool licz = true;
	public bool live = true;

	private Vector3 playerStartPos;

	public float SwingSpeed = 7.0f;
	public float SwingSize = 0.8f;
	private float SwingTimeStart;


	private float gravityTimer;

	void Start () {
		playerStartPos = transform.position;
		SwingTimeStart = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		gravityTimer += Time.deltaTime;

		if(rigidbody2D != null && Mathf.Abs(rigidbody2D.gravityScale) < 2.5f)
		{
			// Magnitude grows by 0.5 per second in the scale's own sign, so a scale of 1 reaches
			// 2.5 in three seconds; a scale of exactly 0 ramps negative.
			rigidbody2D.gravityScale +=(                         rigidbody2D.gravityScale > 0 ? Time.deltaTime * 0.5f : -Time.deltaTime * 0.5f);
		}
		if(licz)
		{
			timer1+=Time.deltaTime;
			
			if(timer1>RigidTimer)
			{
				licz = false;
				timer1=0;
			}
		}

		transform.Translate(Vector3.right*speed*Time.deltaTime);
		
		if(!live)
		{
			speed = 0;
		}
	}
}
