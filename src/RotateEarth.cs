/*
 * Spins the object slowly about its Y axis and drifts it left in camera space each frame.
 */
using UnityEngine;
public class RotateEarth : MonoBehaviour {
	bool live;

	void Start () {
		live = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCollision>().live;
	}
	
	void Update () {
		if (live==false) {
			transform.Rotate(0.0f, 0.1f, 0.0f);
			transform.Translate(Vector3.right*Time.deltaTime*-0.03f ,Camera.main.transform);		
			}
		if (live==true)
		{
			transform.Rotate(0.0f, 0.1f, 0.0f);
			transform.Translate(Vector3.right*Time.deltaTime*-0.03f ,Camera.main.transform);
		}

		// Wrapping keeps y and z, so the object reappears at x 15 at the same height.
		if (this.transform.position.x < -15 ) {
			this.transform.position=new Vector3(15f,this.transform.position.y,this.transform.position.z);		

		}
	}
}
