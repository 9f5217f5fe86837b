/*
 * Receives the one object assigned as tien. On contact it locks tien with tatcode and tweens it
 * into this position while rotating and shrinking it over 0.5 s. At 0.5 s it shows ShowTien,
 * spawns effect and counts one toward MayTinhTien's five.
 */
using UnityEngine;

public class NhanTien : MonoBehaviour {

	public GameObject tien;
	public GameObject ShowTien;
	public GameObject effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}//end
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject == tien.gameObject){
			// Never re-enabled here, so this receiver fires only once.
			gameObject.GetComponent<Collider2D>().enabled = false;
			tien.GetComponent<KeoVatThanhToan>().tatcode();
			ConTrollerSound.sound.CallSoundGame(4);
			iTween.MoveTo(tien.gameObject,iTween.Hash("position",gameObject.transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(tien.gameObject,iTween.Hash("rotation",new Vector3(0,0,-90),"time",0.5f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(tien.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easetype",iTween.EaseType.linear));
			Invoke("hienTien",0.5f);
		}
	}
	void hienTien(){
		ShowTien.SetActive(true);
		Instantiate(effect,transform.position,Quaternion.identity);
		MayTinhTien.tinh.Dem();
	}

}
