/*
 * Lets a finishing tool be dragged while its Collider2D is enabled, and returns it to the position
 * recorded in Start when released.
 */
using UnityEngine;

public class KeoVayHoanThien : MonoBehaviour {

	Vector2 offSet;
	Vector3 posStart;
	public GameObject vitri;
	
	// Use this for initialization
	void Start () {
		posStart = transform.position;
		gameObject.GetComponent <Animator> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		// Each handler is gated on the collider, which ThanhMenu turns on about 1.4 s after its
		// own Start.
		if (gameObject.GetComponent <Collider2D> ().enabled) {
			if(vitri!=null){
				vitri.SetActive(true);
			}
			
			gameObject.GetComponent <Animator> ().enabled = false;
			ConTrollerSound.sound.CallSoundGame(5);
			offSet = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			// While held the tool grows to scale 1 over 0.2 s and comes forward at sorting order
			// 13; release shrinks it back to 0.5.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
			gameObject.GetComponent <SpriteRenderer>().sortingOrder=13;
		}
	}
	
	
	
	
	
	
	void OnMouseDrag(){
		if (gameObject.GetComponent <Collider2D> ().enabled) {
			
			Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			transform.position = position + offSet;
		}
	}
	void OnMouseUp(){
		if (gameObject.GetComponent <Collider2D> ().enabled) {
			if(vitri!=null){
				vitri.SetActive(false);}
			
			
			ConTrollerSound.sound.CallSoundGame(4);
			iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(transform.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
			// TraBox runs once the 0.3 s return tweens end, dropping the order to 11 and
			// restarting the idle animation only after the tool is back in place.
			Invoke ("TraBox", 0.3f);
			
		}
	}
	
	void TraBox(){
		gameObject.GetComponent <SpriteRenderer>().sortingOrder=11;
		gameObject.GetComponent <Animator> ().enabled = true;
	}
}
