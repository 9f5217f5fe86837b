/*
 * Picks a random outfit on click. It rolls a hat, gloves, and either a dress or a shirt and
 * trousers pair, then applies each roll through its picker component and records it in
 * ControllerSaveTrangPhuc.
 */
using UnityEngine;

public class BtRanDom : MonoBehaviour {

	public GameObject ThoMay;
	public GameObject thaymu;
	public GameObject thayao;
	public GameObject thayquan;
	public GameObject camtay;

	int x;
	int y;
	int z;
	int k;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtClick(){

		ConTrollerSound.sound.CallSoundGame (2);

		// Random.Range with ints excludes its upper bound, so x is 2–4, y and z are 1–5, and k is
		// 0 or 1. For example, x = 3 gives hat 4 and either dress 2 or shirt 3.
		x = Random.Range (2, 5);
		y = Random.Range (1, 6);
		z = Random.Range (1, 6);
		k = Random.Range (0, 2);
		//mu
		thaymu.GetComponent<SelectMu> ().BtChon (x + 1);
		ControllerSaveTrangPhuc.idMu = x+1;
		//camtay
		ControllerSaveTrangPhuc.idCamTay = z;
		camtay.GetComponent<SelectCamTay> ().BtChon (z);
		//aoquan or vay
		if (k == 0 || k ==2) {
			ThayAo.ao.nhan ();
			ThayQuan.quan.macQuan = true;
			ThoMay.GetComponent<ThayVay> ().BtThayVay (x-1);
			ControllerSaveTrangPhuc.idVay = x-1;
			ControllerSaveTrangPhuc.idAo = 0;
			ControllerSaveTrangPhuc.idQuan = 0;
		}else if (k == 1) {
			// Clearing macQuan before the two picks stops ThayQuan.BtChon from overwriting idAo
			// with 1. ThayAo.BtChon may set idQuan to 1, but the trousers pick then replaces it
			// with y.
			ThayQuan.quan.macQuan = false;
			ControllerSaveTrangPhuc.idVay = 7;
			ControllerSaveTrangPhuc.idAo = x;
			ControllerSaveTrangPhuc.idQuan = y;
			thayao.GetComponent<ThayAo> ().BtChon (x);
			thayquan.GetComponent<ThayQuan> ().BtChon (y);
		}
	}
}
