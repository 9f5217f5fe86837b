/*
 * Shows the khachList entry chosen by DataSetting.IdBuyer and takes in an object tagged Player
 * that touches it. The object is locked via tatcode and spun to p1; after 0.8 s it is pulled in
 * and shrunk, then destroyed, and TuiXach is switched on. This object's own collider stays off
 * from contact until BatBox runs at 1.5 s, after Tiep ends at 1.3 s, so the shared target field is
 * not replaced mid-sequence.
 */
using UnityEngine;
using System.Collections;

public class Khack : MonoBehaviour {

	public GameObject effect;
	public GameObject TuiXach;
	public Transform p1;

	public GameObject[] khachList;
	GameObject target;
	int idKhach;
	// Use this for initialization
	void Start () {
		// IdBuyer counts from 1; a value outside 1..khachList.Length leaves every entry hidden.
		idKhach = DataSetting.IdBuyer - 1;
		print("Id Khach: " + idKhach);
		for(int i = 0; i < khachList.Length; i++){
			if(idKhach == i){
				khachList[idKhach].SetActive(true);
			}else{
				khachList[i].SetActive(false);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}//end

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.GetComponent<Collider2D>().enabled = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
			other.GetComponent<KeoVatThanhToan>().tatcode();
			// A sorting order of -5 draws it beneath other sprites while it flies to p1.
			other.GetComponent<SpriteRenderer>().sortingOrder = -5;
			iTween.MoveTo(other.gameObject,iTween.Hash("position",p1.position,"time",0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(other.gameObject,iTween.Hash("rotation",new Vector3(0,0,720),"time",0.5f,"easetype",iTween.EaseType.linear));
			ConTrollerSound.sound.CallSoundGame(4);
			target = other.gameObject;
			StartCoroutine(Tiep());
			Invoke("BatBox",1.5f);

		}
	}

	void BatBox(){
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}

	IEnumerator Tiep(){
		yield return new WaitForSeconds(0.8f);
		Instantiate(effect,p1.position,Quaternion.identity);
		ConTrollerSound.sound.CallSoundGame(1);
		iTween.MoveTo(target.gameObject,iTween.Hash("position",gameObject.transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(target.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		Destroy (target.gameObject);
		ConTrollerSound.sound.CallSoundThoMayCuoi();
		// Hands over to TuiXach by enabling its collider and its KeoVatThanhToan component.
		TuiXach.GetComponent<Collider2D>().enabled = true;
		TuiXach.GetComponent<KeoVatThanhToan>().enabled = true;
	}

}
