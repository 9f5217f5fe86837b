using UnityEngine;

public class BtcayKeo : MonoBehaviour {

	public GameObject thuocDo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// While this is held, the measure's ThuocDo is off so dragging doesn't move it. Releasing
	/// turns it back on.
	/// </summary>
	void OnMouseDown(){

		if (GetComponent<Collider2D> ().enabled) {
			thuocDo.GetComponent<ThuocDo>().enabled = false;

		}
	}
	void OnMouseUp(){

		if (GetComponent<Collider2D> ().enabled) {
			thuocDo.GetComponent<ThuocDo>().enabled = true;
		}
	}
}
