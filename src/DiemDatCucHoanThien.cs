/*
 * Marks a target spot for a dragged pin: the first CucDinh-tagged object to enter is locked here,
 * tweened onto the spot at half scale with fireworks and laughter, and one second later the shared
 * count goes up.
 */
using UnityEngine;

public class DiemDatCucHoanThien : MonoBehaviour {

	 //số đầu cục
	public int numberCuc;
	//biến đếm
	public static int count;

	GameObject effect;
	GameObject btnext;
	GameObject meNu;
	bool vacham;


	// Use this for initialization
	void Start () {
		effect = Resources.Load ("PhaoHoa", typeof(GameObject)) as GameObject;
		meNu = GameObject.Find ("ThanhMenu");
		vacham = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "CucDinh" && vacham) {
			vacham=false;
		
			Destroy(other.GetComponent <KeoCucDinh>());
			gameObject.GetComponent <SpriteRenderer>().enabled=false;
			gameObject.GetComponent <Collider2D>().enabled=false;
			other.gameObject.transform.SetParent(transform);
			ConTrollerSound.sound.CallSoundThoMayCuoi();
			Instantiate (effect, transform.position, Quaternion.identity);
			iTween.MoveTo(other.gameObject, iTween.Hash("position", transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			//kéo
			iTween.ScaleTo(other.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
				//kéo
				Invoke ("Next",1);
		}
	}

	void Next(){
		count=count+1;
		// count is static and shared by every spot, so the menu script is enabled when the total
		// of placed pins equals numberCuc; ThanhMenu resets it to 0.
		if (count == numberCuc) {
			meNu.GetComponent <ThanhMenu>().enabled=true;
		}
	}
}
