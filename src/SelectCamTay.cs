using UnityEngine;

public class SelectCamTay : MonoBehaviour {

	//object can chon
	public GameObject[] trangPhuc;
	public GameObject effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// id must index trangPhuc. Afterwards only that item is active, and the effect spawns at its
	/// position.
	/// </summary>
	public void BtChon(int id){
		ControllerSaveTrangPhuc.idCamTay = id;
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
