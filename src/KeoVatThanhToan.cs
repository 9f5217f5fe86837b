/*
 * Lets a 2D sprite be dragged with the mouse and then return. Pressing hides HdLayVat, shows HdDat
 * and raises the sorting order, and dragging follows the cursor. Releasing tweens the sprite back
 * to its start while its collider stays off until TraBox restores it. The trigger handlers in
 * Khack, NhanTien and NhanTienXuVang call tatcode on contact, which ends dragging and destroys
 * HdDat and HdLayVat.
 */
using UnityEngine;

public class KeoVatThanhToan : MonoBehaviour {

	public GameObject HdLayVat;
	public GameObject HdDat;
	Vector3 posStart;
	Vector2 offSet;
	bool keo;

	// Use this for initialization
	void Start () {
		keo = true;
		// Captured once, so every release returns the sprite to where it sat at Start.
		posStart = transform.position;
		Invoke("BatHdLay",0.5f);
	}

	void BatHdLay(){
		if(HdLayVat != null){
			HdLayVat.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}//end

	//===================== COMTROLLER MOUSE ============================================================
	
	void OnMouseDown(){
		if(gameObject.GetComponent<Collider2D> ().enabled == true){
			if(HdLayVat != null){
				HdLayVat.SetActive (false);
			}
			ConTrollerSound.sound.CallSoundGame (0);
			if(HdDat != null){
				HdDat.SetActive(true);
			}
			// Keeps the grab point under the cursor: a sprite at (2,1) pressed at (1.5,1) gives
			// offset (0.5,0), so a cursor at (3,0) places it at (3.5,0).
			offSet = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 6;
		}
	}//end
	
	void OnMouseDrag(){
		if((gameObject.GetComponent<Collider2D> ().enabled == true)&&(keo)){
			Vector2 newPostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Assigning the Vector2 sum sets z to 0.
			transform.position = newPostion + offSet;
		}
	}//end
	
	void OnMouseUp(){
		if((gameObject.GetComponent<Collider2D> ().enabled == true)&&(keo)){
			ConTrollerSound.sound.CallSoundGame (1);
			iTween.MoveTo(transform.gameObject,iTween.Hash("position",posStart,"time",0.3f,"easetype",iTween.EaseType.linear));
			// Stays off for the 0.3 s return so the sprite can't be grabbed mid-tween; TraBox
			// re-enables it at the same 0.3 s mark.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			if(HdDat != null){
				HdDat.SetActive(false);
			}
			Invoke("TraBox",0.3f);
		}
	}//end
	
	//======================= end COMROLLER MOUSE========================================================
	
	void TraBox(){
		gameObject.GetComponent<Collider2D> ().enabled = true;
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
		if(HdLayVat != null){
			HdLayVat.SetActive(true);
		}
	}//end

	public void tatcode(){
		keo = false;
		gameObject.GetComponent<Collider2D> ().enabled = false;
		if(HdDat != null){
			Destroy(HdDat.gameObject);
		}
		if(HdLayVat != null){
			Destroy(HdLayVat.gameObject);
		}
	}

}//end class
