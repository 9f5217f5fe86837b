/*
 * Picks which trousers are worn and saves the choice. Start publishes the instance through the
 * static quan.
 */
using UnityEngine;

public class ThayQuan : MonoBehaviour {

	//object can chon

	public GameObject DoMacDinh;
	public GameObject effect;
	public bool macQuan;

	public GameObject[] trangPhuc;
	public static ThayQuan quan;


	// Use this for initialization
	void Start () {
	
		quan = this;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtChon(int id){

		// macQuan is true while a dress is worn. The first trousers pick then swaps to a two-piece
		// outfit with the default top (idAo 1). Calling konhan stops ThayAo.BtChon from resetting
		// idQuan later.
		if (macQuan) {
			ControllerSaveTrangPhuc.idVay = 7;
			ControllerSaveTrangPhuc.idAo = 1;
			DoMacDinh.SetActive(true);
			macQuan = false;
			ThayAo.ao.konhan();
		}
		ControllerSaveTrangPhuc.idQuan = id;
		Instantiate(effect,trangPhuc[id].transform.position,Quaternion.identity);
		ConTrollerSound.sound.CallSoundGame (2);
		ConTrollerSound.sound.CallSoundThoMayCuoi ();

		for (int i = 0; i < trangPhuc.Length; i++) {
			if( id == i){
				trangPhuc[id].SetActive(true);
			}
			else
				trangPhuc[i].SetActive(false);
		}
	}
}
