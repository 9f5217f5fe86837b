/*
 * Makes a pin draggable: pressing it reparents it under the par object, raises its sorting order,
 * resets BtCuc's toggle so its next press reopens the bar, and destroys the Xoa-tagged bar;
 * releasing destroys the pin unless a target spot has removed this script.
 */
using UnityEngine;

public class KeoCucDinh : MonoBehaviour {
	public int Index;
	Vector2 offSet;


	GameObject VatBiXoa;
	GameObject kimChi;
	GameObject hdlaycuc;

	// Use this for initialization
	void Start () {
	
		VatBiXoa=GameObject.FindGameObjectWithTag ("Xoa");
		kimChi=GameObject.FindGameObjectWithTag ("par");
		hdlaycuc = GameObject.FindGameObjectWithTag ("mauvai");



	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){
		gameObject.GetComponent <Animator>().enabled=false;
		ConTrollerSound.sound.CallSoundGame (1);

		// The grab offset, pin minus pointer in world space, keeps the pin from jumping so the
		// pointer sits at its centre during OnMouseDrag.
		offSet = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 10;
		transform.parent = kimChi.transform;
		BtCuc.ButtonCuc.count = 0;
		BtCuc.ButtonCuc.batAni();
		Destroy (VatBiXoa.gameObject);
		if(hdlaycuc!=null){
			Destroy(hdlaycuc.gameObject);
		}

	}

	void OnMouseDrag(){
		Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = position + offSet;
	}

	void OnMouseUp(){
		if (gameObject.GetComponent <KeoCucDinh> () != null) {
			Destroy (VatBiXoa.gameObject);
			Destroy (gameObject);
			BtCuc.ButtonCuc.count=0;
			BtCuc.ButtonCuc.batAni();
		}
	}


}
