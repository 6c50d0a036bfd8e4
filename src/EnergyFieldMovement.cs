using UnityEngine;

public class EnergyFieldMovement : MonoBehaviour
{
	// flySpeed is expected negative to drift left toward the -17 despawn point, as for meteors.
	public float flySpeed;

	void Update ()
	{
		transform.position = new Vector3(transform.position.x+flySpeed*Time.deltaTime, transform.position.y, transform.position.z);

		if (transform.position.x < -17f)
		{
			Destroy (gameObject);
		}
	}
}
