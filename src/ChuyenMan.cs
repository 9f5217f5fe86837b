/*
 * Waits for two calls to chay, then runs a timed sequence that swaps the pin background for the
 * print background, enables every shirt's collider, plays laughter, shows the menu and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;

public class ChuyenMan : MonoBehaviour {

	int count;
	public GameObject effect;

	public GameObject bgDinhCuc;
	public GameObject bgInHoa;
	public GameObject controllerAo;
	public GameObject thanhMenu;
	public static ChuyenMan chuyen;

	public GameObject[] ao;
	// Use this for initialization
	void Start () {

		chuyen=this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void chay(){
		count=count+1;
		// Only the second call starts the sequence; later calls push count past 2 and do nothing.
		if (count == 2) {
			StartCoroutine(batdau());
		}
	}

	IEnumerator batdau(){
		yield return new WaitForSeconds (1);
		Instantiate (effect, transform.position, Quaternion.identity);
		yield return new WaitForSeconds (1);
		gameObject.GetComponent <Animator> ().enabled = true;
		yield return new WaitForSeconds (1);
		controllerAo.transform.position=new Vector3(0.38f,0,0);
		Destroy (bgDinhCuc.gameObject);
		bgInHoa.SetActive (true);
		for (int i = 0; i < ao.Length; i++) {
			ao[i].GetComponent <Collider2D>().enabled=true;
		}
		yield return new WaitForSeconds (1);
		ConTrollerSound.sound.CallSoundThoMayCuoi ();
		thanhMenu.SetActive(true);
		Destroy (gameObject);
	}
}
