/*
 * Every frame, spins each clockwise transform by +10 degrees per second about z and each
 * counterclockwise one by -10.
 */
using UnityEngine;

public class SpriteMaskExample06Rotator : MonoBehaviour {
	
	public Transform[] clockwise;
	public Transform[] counterclockwise;
	
	void Update () {
		float angle = Time.deltaTime * 10.0f;
		for (int i = 0; i < clockwise.Length; i++) {
			clockwise[i].Rotate(0.0f, 0.0f, angle);
		}
		for (int i = 0; i < counterclockwise.Length; i++) {
			counterclockwise[i].Rotate(0.0f, 0.0f, -angle);
		}
	}
}
