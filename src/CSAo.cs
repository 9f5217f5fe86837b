using UnityEngine;

public class CSAo : MonoBehaviour {




	public Sprite[] mauao;
	public static int maMau;
	// Use this for initialization
	void Start () {
		// maMau is static and must be a valid index into mauao.
		gameObject.GetComponent <SpriteRenderer> ().sprite = mauao [maMau];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every print entering the shirt reports to CanhTu.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "hinhIn") {
			CanhTu.tu.Count();
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "hinhIn") {
			CanhTu.tu.CountTru();
		}
	}
}
