/*
 * Pulses the target's scale, shrinking x while y grows by up to 0.2.
 */
using UnityEngine;

public class SpriteMaskExample06Scaller : MonoBehaviour {

	public Transform target;

	void Update () {
		float n = 0.2f * Mathf.Sin(Time.time);
		target.localScale = new Vector3(1.0f - n, 1.0f + n, 0.0f);
	}
}
