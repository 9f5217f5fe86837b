/*
 * Makes a button draggable by mouse, with an idle animation and a hint object. The Animator runs
 * while the button rests and stops while it is held. A release sends the button home and re-arms
 * it after 0.3 s. bayve sends it home, leaves its collider, component and Animator disabled, and
 * destroys the hint.
 */
using UnityEngine;

public class Keobt : MonoBehaviour {

	private Vector3 posStart;
	private Vector2 offSet;
	public bool keo;
	/// <summary>
	/// Points to the most recent instance whose Start has run, because each Start overwrites it.
	/// </summary>
	public static Keobt button;
	public GameObject HdKeoVat;
	// Use this for initialization
	void Start () {
	
		posStart = gameObject.transform.position;
		button = this;
		keo = true;
		GetComponent<Animator>().enabled = true;
		HdKeoVat.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if (GetComponent<Collider2D> ().enabled) {
			GetComponent<Animator>().enabled = false;
			ConTrollerSound.sound.CallSoundGame(0);
			offSet = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// The button is drawn at sorting order 10 while dragged and 3 at rest, so it stays
			// above the other pieces.
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 10;
			keo = true;
			if(HdKeoVat != null)
			HdKeoVat.SetActive (false);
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
			GetComponent<Animator>().enabled = true;
			ConTrollerSound.sound.CallSoundGame(1);
			iTween.MoveTo(gameObject,iTween.Hash("position",posStart,"time",0.3f,
				"easetype",iTween.EaseType.linear));
			GetComponent<Collider2D> ().enabled = false;
			// TraBox re-enables the collider once the 0.3 s tween has ended and shows the hint
			// again.
			Invoke("TraBox",0.3f);
		}
	}
	
	void TraBox(){
		gameObject.GetComponent<Keobt>().enabled = true;
		GetComponent<Collider2D> ().enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 3;
		HdKeoVat.SetActive (true);
	}

	public void bayve(){
		keo = false;
		ConTrollerSound.sound.CallSoundGame(1);
		iTween.MoveTo(gameObject,iTween.Hash("position",posStart,"time",0.3f,
			"easetype",iTween.EaseType.linear));
		GetComponent<Collider2D> ().enabled = false;
		gameObject.GetComponent<Keobt>().enabled = false;
		GetComponent<Animator>().enabled = false;
		// bayve schedules no TraBox, so the button stays unusable after this call.
		Destroy (HdKeoVat.gameObject);
	}
}
