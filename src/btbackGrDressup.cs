/*
 * BackGrSelect reverses ShowThink.LoadScreenDressChuquan: it sets the SoundBg music to 3 instead
 * of 1, clears IsAtDressScreen, returns the camera to x 0, calls ControlTrangphuc.Load() and hides
 * GrDressup.
 */
using UnityEngine;


public class btbackGrDressup : MonoBehaviour {
	public GameObject GrSelect;
	public GameObject GrDressup;
	public ControllerSaveTrangPhuc ControlTrangphuc;
	//camera piosition
	public Transform Campos;
	private GameObject amthanhnen;

	// Use this for initialization
	void Start () {
	amthanhnen = GameObject.FindGameObjectWithTag("SoundBg");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void BackGrSelect()

		{
		amthanhnen.GetComponent<Sound>().SetMusicBG(3);
			DataSetting.IsAtDressScreen=false;
			Campos.transform.position=new Vector3(0,Campos.position.y,Campos.position.z);
			ControlTrangphuc.Load();
			GrDressup.SetActive(false);
			
		}

}
