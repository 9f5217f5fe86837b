using UnityEngine;

public class SelectMu : MonoBehaviour {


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
	/// id must index trangPhuc. Only that hat stays shown, and id is saved as idMu.
	/// </summary>
	public void BtChon(int id){
		ControllerSaveTrangPhuc.idMu = id;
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
