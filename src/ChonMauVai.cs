/*
 * Runs the fabric-choosing step. Start switches the background music to track 4, resets the saved
 * colour and pattern to 0, and shows a drag hint after 0.5 s. Dropping a swatch tagged "mauvai" on
 * this object records its idVai, converts it to the saved colour and pattern, shows the matching
 * fabric sprite, sends the swatch home, and then makes the "thuoc" object draggable. Dropping the
 * object named BtThuoc sends it home and shows the thuocDo gauge.
 */
using UnityEngine;
using System.Collections;

public class ChonMauVai : MonoBehaviour {

	public Sprite[] vai;
	public GameObject effect;
	public GameObject HdKeoVai;
	public GameObject thuoc;
	public GameObject thuocDo;

	private int id;
	private GameObject amthanhnen;
	// Use this for initialization
	void Start () {

		amthanhnen = GameObject.FindGameObjectWithTag ("SoundBg");
		amthanhnen.GetComponent<Sound> ().SetMusicBG (4);

		// These defaults remain in PlayerPrefs if no swatch is ever dropped, and they cover any id
		// that ChuyenBienMau does not map.
		PlayerPrefs.SetInt ("ColorValue", 0);
		PlayerPrefs.SetInt ("PaternValue", 0);
		Invoke ("hdvai",0.5f);
	}
	void hdvai(){
		HdKeoVai.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "mauvai") {
			Destroy(HdKeoVai.gameObject);
			Instantiate (effect, transform.position, Quaternion.identity);
			id = other.GetComponent<ItemsVai> ().idVai;
			CSAo.maMau = id;
			ChuyenBienMau (id);
			other.gameObject.GetComponent<ItemsVai> ().bayve ();
			// idVai is used directly as an index here, so each swatch's idVai must be a valid
			// index into vai.
			gameObject.GetComponent<SpriteRenderer> ().sprite = vai [id];

			ConTrollerSound.sound.CallSoundThoMayCuoi ();

			StartCoroutine(nextBuoc());
			}
		if (other.gameObject.name == "BtThuoc") {
			other.gameObject.GetComponent<Keobt> ().bayve ();
			StartCoroutine (xoaCodeThuoc (other.gameObject));
			Instantiate (effect, transform.position, Quaternion.identity);
			ConTrollerSound.sound.CallSoundThoMayCuoi ();

			thuocDo.SetActive(true);
		}

	}

	IEnumerator xoaCodeThuoc(GameObject btThuoc){
		// Waits 1 s, which is longer than the 0.3 s return tween that bayve starts, before
		// removing the drag component.
		yield return new WaitForSeconds (1f);
		Destroy (btThuoc.GetComponent<Keobt> ());
	}
	IEnumerator nextBuoc(){

		yield return new WaitForSeconds(0.5f);
		thuoc.GetComponent<Collider2D> ().enabled = true;
		// Enables the drag component only if it is still attached to thuoc.
		if (thuoc.GetComponent<Keobt> () != null) {
			thuoc.GetComponent<Keobt> ().enabled = true;
		}

	}

	//thay doi bien mau
	void ChuyenBienMau(int idNhanMau){
		// The colour is always id mod 6. The pattern is 0 for ids 0–5, 1 for ids 6–8, and 2 for
		// ids 9–11. For example, id 10 gives colour 4 and pattern 2. Any other id leaves the
		// previous values unchanged.
		switch (idNhanMau) {
		case 0:
			PlayerPrefs.SetInt ("ColorValue", 0);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 1:
			PlayerPrefs.SetInt ("ColorValue", 1);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 2:
			PlayerPrefs.SetInt ("ColorValue", 2);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 3:
			PlayerPrefs.SetInt ("ColorValue", 3);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 4:
			PlayerPrefs.SetInt ("ColorValue", 4);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 5:
			PlayerPrefs.SetInt ("ColorValue", 5);
			PlayerPrefs.SetInt ("PaternValue", 0);
			break;
		case 6:
			PlayerPrefs.SetInt ("ColorValue", 0);
			PlayerPrefs.SetInt ("PaternValue", 1);
			break;
		case 7:
			PlayerPrefs.SetInt ("ColorValue", 1);
			PlayerPrefs.SetInt ("PaternValue", 1);
			break;
		case 8:
			PlayerPrefs.SetInt ("ColorValue", 2);
			PlayerPrefs.SetInt ("PaternValue", 1);
			break;
		case 9:
			PlayerPrefs.SetInt ("ColorValue", 3);
			PlayerPrefs.SetInt ("PaternValue", 2);
			break;
		case 10:
			PlayerPrefs.SetInt ("ColorValue", 4);
			PlayerPrefs.SetInt ("PaternValue", 2);
			break;
		case 11:
			PlayerPrefs.SetInt ("ColorValue", 5);
			PlayerPrefs.SetInt ("PaternValue", 2);
			break;
	}
	}
}
