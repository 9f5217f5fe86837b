/*
 * Runs the closing step when first enabled by DiemDatCucHoanThien: resets the shared pin count,
 * destroys ins, shows vatHien, shrinks vatxoa, then reveals the two tools and enables their
 * dragging.
 */
using UnityEngine;
using System.Collections;

public class ThanhMenu : MonoBehaviour {

	public GameObject maygiat;
	public GameObject banla;
	public GameObject ins;
	public GameObject[] vatxoa;
	public GameObject[] vatHien;

	// Use this for initialization
	void Start () {

		DiemDatCucHoanThien.count = 0;
		Destroy (ins.gameObject);
		for (int i = 0; i < vatHien.Length; i++) {
			vatHien[i].SetActive(true);
		}
		// Every vatxoa entry loses its collider and animator and shrinks to zero.
		for (int i = 0; i < vatxoa.Length; i++) {

			vatxoa[i].GetComponent <BoxCollider2D>().enabled=false;
			vatxoa[i].GetComponent <Animator>().enabled=false;
			iTween.ScaleTo(vatxoa[i].gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
		}
		ConTrollerSound.sound.CallSoundGame (5);
		banla.SetActive (true);
		StartCoroutine (buoctiep());
	}


	IEnumerator buoctiep(){
		yield return new WaitForSeconds (0.4f);
		maygiat.SetActive (true);
		yield return new WaitForSeconds (1f);
		// Colliders and drag scripts switch on 1.4 s after Start, after maygiat appears at 0.4 s,
		// so neither tool can be grabbed before it shows.
		banla.GetComponent <Collider2D> ().enabled = true;
		banla.GetComponent<KeoVayHoanThien> ().enabled = true;
		maygiat.GetComponent<KeoVayHoanThien> ().enabled = true;
		maygiat.GetComponent <Collider2D> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
