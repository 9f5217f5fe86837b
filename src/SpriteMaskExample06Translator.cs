/*
 * Oscillates the target around its starting local position by sin(time) times (max - min),
 * reaching base ± (max - min); min and max only set the span.
 */
using UnityEngine;

public class SpriteMaskExample06Translator : MonoBehaviour {

	public Transform target;
	public Vector2 min;
	public Vector2 max;
	
	private Vector2 basePosition;
	private Vector2 deltaPosition;
	
	void Start () {
		basePosition = target.localPosition;
		deltaPosition = max - min; 
	}
	
	void Update () {
		float n = Mathf.Sin(Time.time);
		Vector2 delta = deltaPosition;
		delta.Scale(new Vector2(n , n ));
		
		target.localPosition = basePosition + delta;
	}
}
