/*
 * Drags a print image over the shirt: pressing plays a sound, raises the sorting order, reparents
 * under par and destroys the selection bar, while trigger enter and exit with the Ao-tagged shirt
 * set xet; on release a print off the shirt is destroyed, and one on it gets laughter, fireworks
 * and a z of -3.
 */
using UnityEngine;

public class KeoHinhIn : MonoBehaviour {
	
	Vector2 offSet;

	GameObject ao;
	GameObject thanhChon;
	GameObject cha;
	GameObject effect;
	bool xet;

	
	// Use this for initialization
	void Start () {
		
		ao = GameObject.FindGameObjectWithTag ("Ao");
		// The bar is found at Start and destroyed on the first press; later presses find it gone.
		thanhChon= GameObject.FindGameObjectWithTag ("Xoa");
		cha= GameObject.FindGameObjectWithTag ("par");

		effect = Resources.Load ("PhaoHoa", typeof(GameObject)) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		ConTrollerSound.sound.CallSoundGame (1);

		offSet = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.GetComponent <SpriteRenderer>().sortingOrder=14;
		transform.parent = cha.transform;
		if (thanhChon != null)
			Destroy (thanhChon.gameObject);
	}
	void OnMouseDrag(){
		Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = position + offSet;
	}
	void OnMouseUp(){


		// xet holds whether the print was over the shirt at release; it starts false, so a print
		// that never touched the shirt is destroyed.
		if (!xet) {
			ConTrollerSound.sound.CallSoundGame (0);
			Destroy (gameObject);
		} else {
			ConTrollerSound.sound.CallSoundThoMayCuoi();
			
			iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(transform.position.x,transform.position.y,-3f), "time", 0f, "easetype", iTween.EaseType.linear));
			Instantiate (effect, transform.position, Quaternion.identity);
		}
	}
	
	
	
	
	
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Ao") {
			xet=true;
		}
		
	}
	
	
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Ao") {
			xet=false;
		}
		
	}
}
