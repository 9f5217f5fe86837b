using UnityEngine;

public class EyeController : MonoBehaviour {
	
	// The centre of the eye movement circle, in local space.
	private Vector3 center;

	// The distance by which the eye moves away from the centre.
	public float rot=0.015f;

	// Use this for initialization
	void Start () {
		center = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {

		// The pointer is taken into the parent's space, where center is.
		Vector3 mouse = transform.parent.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        // The direction from the centre towards the pointer, normalized.
        mouse.z = 0;
        Vector3 offset = mouse - center;
        // Has no length when the pointer is exactly at center, and the division then gives NaN.
        offset /= offset.magnitude;
        // Scale the direction to the movement distance.
        offset *= rot;
        // With rot 0.015, the eye always sits 0.015 units from center, pointing toward the cursor.
        transform.localPosition = center + offset;
		
        
	}
}
