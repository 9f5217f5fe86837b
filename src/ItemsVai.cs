/*
 * Makes a fabric swatch draggable by mouse. Each release or drop sends it back to its starting
 * position.
 */
using UnityEngine;

public class ItemsVai : MonoBehaviour {

	public int idVai;

	private Vector3 posStart;
	private Vector2 offSet;

	public bool keo;
	// Use this for initialization
	void Start () {

		posStart = gameObject.transform.position;

		keo = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if (GetComponent<Collider2D> ().enabled) {
			ConTrollerSound.sound.CallSoundGame(0);
			// The offset keeps the point that was grabbed under the cursor, so the swatch does not
			// jump to centre on the mouse.
			offSet = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// The swatch is drawn at sorting order 4 while held and returns to 2 when TraBox runs.
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 4;
			keo = true;
		}
	}

	void OnMouseDrag(){
		if (GetComponent<Collider2D> ().enabled && keo) {
			Vector2 newPos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);

			transform.position = newPos + offSet;
		}
	}

	void OnMouseUp(){
		if (GetComponent<Collider2D> ().enabled && keo) {
			ConTrollerSound.sound.CallSoundGame(1);
			iTween.MoveTo(gameObject,iTween.Hash("position",posStart,"time",0.3f,
				"easetype",iTween.EaseType.linear));
			// The collider stays off for the 0.3 s return tween so the swatch cannot be grabbed
			// mid-flight. TraBox turns it back on.
			GetComponent<Collider2D> ().enabled = false;
			Invoke ("TraBox",0.3f);
		}
	}

	void TraBox(){
		gameObject.GetComponent<ItemsVai>().enabled = true;
		GetComponent<Collider2D> ().enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
	}

	public void bayve(){
		// Clearing keo makes the drag and release handlers ignore the rest of this press. TraBox
		// later re-enables the component and collider, so the swatch can be used again.
		keo = false;
		ConTrollerSound.sound.CallSoundGame(1);
		iTween.MoveTo(gameObject,iTween.Hash("position",posStart,"time",0.3f,
			"easetype",iTween.EaseType.linear));
		GetComponent<Collider2D> ().enabled = false;
		gameObject.GetComponent<ItemsVai>().enabled = false;
		Invoke ("TraBox",0.3f);
	}
}
