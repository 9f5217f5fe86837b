/*
 * Receives the objects named XuVangTra and XuVangTra2, matched by exact name. Each is locked with
 * tatcode, then drawn in, spun and shrunk over 0.3 s. 0.5 s later its own reveal shows ShowTien or
 * ShowTien1, spawns effect and calls MayTinhTien.tinh.Dem.
 */
using UnityEngine;

public class NhanTienXuVang : MonoBehaviour {

	public GameObject ShowTien;
	public GameObject ShowTien1;
	public GameObject effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}//end
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name == "XuVangTra" || other.gameObject.name == "XuVangTra2"){
			// Stays off until the reveal at 0.5 s, then both hienTien and hienTien1 turn it back
			// on so the other named object can still be received.
			gameObject.GetComponent<Collider2D>().enabled = false;
			other.gameObject.GetComponent<Collider2D>().enabled = false;
			other.GetComponent<KeoVatThanhToan>().tatcode();
			ConTrollerSound.sound.CallSoundGame(4);
			iTween.MoveTo(other.gameObject,iTween.Hash("position",gameObject.transform.position,"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(other.gameObject,iTween.Hash("rotation",new Vector3(0,0,-90),"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(other.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear));
			if(other.gameObject.name=="XuVangTra"){
				Invoke("hienTien",0.5f);
			}
			if(other.gameObject.name=="XuVangTra2"){
				Invoke("hienTien1",0.5f);
			}

		}
	}
	void hienTien(){
		MayTinhTien.tinh.Dem();
		ShowTien.SetActive(true);
		Instantiate(effect,transform.position,Quaternion.identity);
		gameObject.GetComponent<Collider2D>().enabled = true;
	}
	
	void hienTien1(){
		MayTinhTien.tinh.Dem();
		gameObject.GetComponent<Collider2D>().enabled = true;
		ShowTien1.SetActive(true);
		Instantiate(effect,transform.position,Quaternion.identity);
	}
}
