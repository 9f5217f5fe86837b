using UnityEngine;

public class ControllerQuanLiAo : MonoBehaviour {
//dinh nghĩa ao
	public GameObject[] listAo;

	public bool IsDebug;
	public int ValueDebug;

	int soAo;
	// Use this for initialization
	void Start () {
	//nếu dataSetting.IdDressValue bằng 1 hoặc  cái nào thì        so Ao bằng 0 hoặc 1 
		soAo = DataSetting.IdDressValue - 1;
		
		// IsDebug overrides the stored choice with ValueDebug.
		if (IsDebug) {
			
			soAo = ValueDebug;
		}
		
		for (int i = 0; i < listAo.Length; i++) {
			if(soAo==i){
				listAo[soAo].SetActive(true);
			}else{
				listAo[i].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
