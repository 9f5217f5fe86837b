/*
 * Fades this sprite while the object named BanLa stays on it, lowering alpha by 0.01 per physics
 * step and showing smoke; after 150 steps it calls ChuyenMan.chay, plays effects, shows ImgBanLa
 * and destroys BanLa and the smoke.
 */
using UnityEngine;

public class LaAo : MonoBehaviour {

	int count;
	public GameObject smoke;
	public GameObject ImgBanLa;
	public GameObject hd;
	public GameObject effect;
	bool khoi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.name == "BanLa") {
			count=count+1;

			Color al = gameObject.GetComponent <SpriteRenderer> ().color;
			al.a -= 0.01f;
			gameObject.GetComponent<SpriteRenderer> ().color = al;
			khoi=true;

			// Starting from alpha 1, 150 steps of 0.01 leave alpha near 0.5 when this fires.
			if(count>=150){
				
				ChuyenMan.chuyen.chay();

				Instantiate(effect,transform.position,Quaternion.identity);


				ConTrollerSound.sound.CallSoundThoMayCuoi();

				ImgBanLa.SetActive(true);
				Destroy(other.gameObject);



				Destroy (smoke.gameObject);
			}

			if(count>1 && khoi){
				smoke.SetActive(true);
			}

		


			if(hd!=null){
				Destroy(hd.gameObject);
			}

		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.name == "BanLa") {
			khoi=false;
			if (smoke != null)
				smoke.SetActive (false);
		}
	}
}
