/*
 * Puts on dress id, saves it, plays the effect and sounds, and shows only the matching dress
 * object.
 */
using UnityEngine;

public class ThayVay : MonoBehaviour {

	//object can chon
	public GameObject[] vay;
	public GameObject effect;


	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtThayVay(int id){

		ControllerSaveTrangPhuc.idVay = id;
		// Arming both ThayAo and ThayQuan means the next shirt or trousers pick replaces the dress
		// and fills in the other piece.
		ThayAo.ao.nhan ();
		ThayQuan.quan.macQuan = true;
		ControllerSaveTrangPhuc.idAo = 0;
		ControllerSaveTrangPhuc.idQuan = 0;
		ConTrollerSound.sound.CallSoundGame (2);
		ConTrollerSound.sound.CallSoundThoMayCuoi ();

		Instantiate(effect,transform.position,Quaternion.identity);

		for (int i = 0; i < vay.Length; i++) {
			if( id == i){
				vay[id].SetActive(true);
			}else
			vay[i].SetActive(false);
		}
	}
}
