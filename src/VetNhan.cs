/*
 * Fades this sprite while an object named MayGiat stays on it: each physics step in contact drops
 * alpha by 0.01 and shows smoke after the first, and at step 150 it calls ChuyenMan.chay, plays
 * effects, shows ImgBanLa and destroys MayGiat and the smoke.
 */
using UnityEngine;

public class VetNhan : MonoBehaviour {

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
		if (other.gameObject.name == "MayGiat") {
			if(hd!=null){
				Destroy(hd.gameObject);
			}
			count=count+1;
			
			Color al = gameObject.GetComponent <SpriteRenderer> ().color;
			al.a -= 0.01f;
			gameObject.GetComponent<SpriteRenderer> ().color = al;
			khoi=true;
			
			if(count>=150){
				ChuyenMan.chuyen.chay();

				Instantiate(effect,transform.position,Quaternion.identity);


				ConTrollerSound.sound.CallSoundThoMayCuoi();


				ImgBanLa.SetActive(true);



			
				Destroy(other.gameObject);


				Destroy (smoke.gameObject);

			}
			// count > 1 keeps the smoke hidden on the first contact step.
			if(count>1 && khoi){
				smoke.SetActive(true);
			}
		
		

		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.name == "MayGiat") {
			khoi=false;
			smoke.SetActive (false);
		}
	}
}
