/*
 * Fades the sprite from opaque to transparent over three seconds, then destroys its own game
 * object.
 */
using UnityEngine;

public class SpriteMaskExample07DestroyBlood : MonoBehaviour {

	float startTime;

	public SpriteRenderer sr;

	void Start () {
		startTime = Time.time;
	}
	
	void Update () {
		float t = (Time.time - startTime)/3.0f;
		if (t > 1.0f) {
			this.enabled = false;
			Destroy(this.gameObject);
		} else {
			sr.color = new Color(1,1,1, 1.0f-t);
		}
	}

}
