/*
 * Fast-forwards the assigned particle system by initTime seconds when the scene starts.
 */
using UnityEngine;

public class StarsSimulate : MonoBehaviour {
	public ParticleSystem gwiazdki;
	public float initTime;

	void Start () {
		gwiazdki.Simulate(initTime);
		}
}
