/*
 * Moves a meteorite sideways by flySpeed while it spins and bobs between minY and maxY. Start
 * randomizes spin, vertical direction, speed and scale; Update advances it each frame and destroys
 * it past x = -17.
 */
using UnityEngine;

public class MeteoriteMovement : MonoBehaviour
{
	private float rotationSpeed;
	private float directionVertical=-1.0f;
	private float movementSpeed=-2.0f;
	float angle;
	public float flySpeed;
	public float minY = -5.0f;
	public float maxY = 8.0f;
	
	
	// Use this for initialization
	void Start ()
	{
		// The integer overload gives a whole number from 60 to 359 degrees per second.
		rotationSpeed = Random.Range (60, 360);
		
		if (Random.Range(0f, 1f) > 0.5f) {
			rotationSpeed = -rotationSpeed;
		}
		
		if (Random.Range(0f, 1f) > 0.5f) {
			directionVertical=-directionVertical;
		}
		
		movementSpeed = Random.Range(2f, 4f);
		
		float scale = Random.Range(0.2f, 0.5f);
		transform.localScale = new Vector3(scale, scale, 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(transform.position.y<minY || transform.position.y>maxY)
			directionVertical=-directionVertical;
		
		angle += Time.deltaTime * rotationSpeed;
		
		transform.rotation = Quaternion.Euler(0, 0, angle);
		
		// flySpeed keeps its sign, so only a negative value reaches the x < -17 check.
		transform.position = new Vector3(transform.position.x+flySpeed*Time.deltaTime,transform.position.y+directionVertical*movementSpeed*Time.deltaTime, transform.position.z);
		
		if (transform.position.x < -17f)
		{
			Destroy (gameObject);
		}
	}
}
