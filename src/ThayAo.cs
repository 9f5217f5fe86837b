using UnityEngine;


public class ThayAo : MonoBehaviour {

	//object can chon
	public GameObject DoMacDinh;
	public GameObject effect;

	public GameObject[] trangPhuc;
	/// <summary>
	/// Set in Start, so other scripts that call ThayAo.ao before then get null.
	/// </summary>
	public static ThayAo ao;

	/// <summary>
	/// True while a dress is worn. The first shirt pick then swaps to shirt and trousers.
	/// </summary>
	private bool mac = true;
	// Use this for initialization
	void Start () {

		ao = this;
	}
	
	// Update is called once per frame
	void Update () {

	}
    //Not Wear A shirt
	public void nhan(){
		mac = true;
	}
    //Wear A shirt
	public void konhan(){
		mac = false;
	}

	public void BtChon(int id){
        //Wear A shirt
        if (mac) {
			// 7 is the idVay also stored when shirt and trousers are chosen, and the trousers
			// default to 1.
			ControllerSaveTrangPhuc.idVay = 7;
			ControllerSaveTrangPhuc.idQuan = 1;
			DoMacDinh.SetActive(true);
			mac = false;
			// Cleared so the next trousers pick doesn't redo this swap and reset idAo.
			ThayQuan.quan.macQuan = false;
		}
		ControllerSaveTrangPhuc.idAo = id;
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
