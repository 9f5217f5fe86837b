/*
 * Once IsClean is set, the object glides toward Target and shrinks each unpaused frame until it is
 * destroyed.
 */
using UnityEngine;

public class RacClean : MonoBehaviour
{

	public bool IsClean;
	public Transform Target;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale == 0)
			return;
		if (IsClean) {
			transform.position = Vector3.Lerp (transform.position, Target.transform.position, 0.1f);
			// From scale 1, seventeen frames reach 0.49, and the next frame destroys it.
			if (transform.localScale.x > 0.5f) {
				transform.localScale -= new Vector3 (0.03f, 0.03f, 0f);
			} else {
				transform.localScale = Vector3.zero;
				Destroy (gameObject);
			}
		}
	}

}
