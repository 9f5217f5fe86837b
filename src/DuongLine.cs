/*
 * Acts as the cutting line. When the scissors object keocat reaches it, the scissors are sent
 * home, the gauge is frozen, and the cut animation plays. After 2 s it plays an effect and sound,
 * and after 3 s it loads the "Loading" scene with "QuanAo" plus the dress id queued as the next
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuongLine : MonoBehaviour {
	public GameObject imgKeo;
	public GameObject keocat;
	public GameObject effect;
	public Slider thuocDo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject == keocat.gameObject) {
			other.gameObject.GetComponent<Keobt>().bayve();
			// Disabling its own collider stops a second contact from scheduling the two Invokes
			// again.
			GetComponent<Collider2D>().enabled = false;
			thuocDo.GetComponent<ThuocDo> ().enabled = false;
			thuocDo.GetComponent<Slider> ().enabled = false;
			GetComponent<Animator>().enabled = true;

			Invoke("KetThucCat",2);

			Invoke("load",3);
		}
	}

	void KetThucCat(){

		Instantiate (effect,transform.position,Quaternion.identity);
		ConTrollerSound.sound.CallSoundThoMayCuoi ();
	}
	void load(){
        Debug.Log("LoadSangSceneKhau");
		Loading.NextScreen = "QuanAo" + DataSetting.IdDressValue;
		Application.LoadLevel ("Loading");
		Destroy (this.gameObject);
	}
}
