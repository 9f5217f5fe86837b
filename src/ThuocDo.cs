/*
 * Drives a measuring slider each frame: the Bg fill follows the value plus 0.05, a hint shown 0.5
 * s after Start is destroyed once the value passes 0.1, at most one marker line lights per value
 * band, and from 0.57 up the keoCat object's collider, Keobt script and animator are enabled with
 * its hint shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThuocDo : MonoBehaviour {

	public Image Bg;
	public GameObject HdDo;
	public GameObject keoCat;

	public GameObject hdlayke0;
	public GameObject[] duongLine;

	// Use this for initialization
	void Start () {
		Invoke ("BatHD", 0.5f);
	}

	void BatHD(){
		if(HdDo!=null){
			HdDo.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		// Image clamps fillAmount to 0..1, so the +0.05 lead fills the bar fully from a value of
		// 0.95 on.
		Bg.GetComponent <Image>().fillAmount=gameObject.GetComponent <Slider> ().value+0.05f;
		// Sound 2 is played on every frame the value sits in 0.1..0.3, restarting the clip each
		// frame.
		if (gameObject.GetComponent<Slider> ().value >= 0.1f && gameObject.GetComponent<Slider> ().value <= 0.3f) {
			ConTrollerSound.sound.CallSoundGame(2);
		}


		if(gameObject.GetComponent<Slider> ().value>0.1f && HdDo!=null){
			Destroy (HdDo.gameObject);
		}

		// The nine bands don't overlap and leave gaps, so at most one line shows; for example 0.25
		// lights none, and 0.65 lights the sixth line (index 5), since the fifth band ends just
		// below 0.63.
		if (gameObject.GetComponent<Slider>().value >= 0.16 && gameObject.GetComponent<Slider>().value < 0.222) {//1
			duongLine[0].SetActive(true);//1
		} else {
			duongLine[0].SetActive(false);//1
		}

		if (gameObject.GetComponent<Slider>().value >= 0.28 && gameObject.GetComponent<Slider>().value < 0.33) {//2
			duongLine[1].SetActive(true);//2
		} else {
			duongLine[1].SetActive(false);//2
		}
	

		if (gameObject.GetComponent<Slider>().value >= 0.379 && gameObject.GetComponent<Slider>().value < 0.43) {//3
			duongLine[2].SetActive(true);//3
		} else {
			duongLine[2].SetActive(false);//3
		}
	

		if (gameObject.GetComponent<Slider>().value >= 0.476 && gameObject.GetComponent<Slider>().value < 0.51) {//4
			duongLine[3].SetActive(true);//4
		} else {
			duongLine[3].SetActive(false);//4 
		}
	

		if (gameObject.GetComponent<Slider>().value >= 0.57 && gameObject.GetComponent<Slider>().value < 0.63) {//5
			duongLine[4].SetActive(true);//5
		} else {
			duongLine[4].SetActive(false);//5
		}

		if (gameObject.GetComponent<Slider>().value >= 0.63 && gameObject.GetComponent<Slider>().value < 0.78) {//6
			duongLine[5].SetActive(true);//6
		} else {
			duongLine[5].SetActive(false);//6
		}
			

		if (gameObject.GetComponent<Slider>().value >= 0.78 && gameObject.GetComponent<Slider>().value < 0.88) {//7
			duongLine [6].SetActive (true);//7
		} else {
			duongLine[6].SetActive(false);//7
		}
	



		if (gameObject.GetComponent<Slider>().value >= 0.88 && gameObject.GetComponent<Slider>().value < 0.97) {//8
			duongLine[7].SetActive(true);//8
		} else {
			duongLine[7].SetActive(false);//8
		}


		if (gameObject.GetComponent<Slider>().value >= 0.97 && gameObject.GetComponent<Slider>().value <= 1) {//9
			duongLine[8].SetActive(true);//9
		} else {
			duongLine[8].SetActive(false);//9
		}





		// 0.57 is also where the fifth band starts, so keoCat unlocks as that line appears and
		// stays unlocked up to 1.
		if(gameObject.GetComponent<Slider> ().value>=0.57 && gameObject.GetComponent<Slider> ().value<=1){	
			keoCat.GetComponent<Collider2D> ().enabled = true;
			keoCat.GetComponent<Keobt> ().enabled = true;
			keoCat.GetComponent<Animator> ().enabled = true;
			hdlayke0.SetActive (true);
		}else{
			keoCat.GetComponent<Collider2D> ().enabled = false;
			keoCat.GetComponent<Keobt> ().enabled = false;
			keoCat.GetComponent<Animator> ().enabled = false;
			hdlayke0.SetActive (false);
		}
	}
}
