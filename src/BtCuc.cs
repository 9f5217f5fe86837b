using UnityEngine;

/// <summary>
/// Two-state button. The first press spawns the selection bar under posIns and the second press
/// removes it. count is 0 when closed and 1 when open, and KeoCucDinh sets it back to 0.
/// </summary>
public class BtCuc : MonoBehaviour {

	public GameObject thanhChonCuc;
	public GameObject hdbam;
	public GameObject hdLayCuc;
	GameObject xoa;
	public Transform posIns;
	public int count;
	public static BtCuc ButtonCuc;

	// Use this for initialization
	void Start () {

		// Static handle for KeoCucDinh, assigned in Start, so it points to the last instance
		// started.
		ButtonCuc=this;
		Invoke ("batHd",0.5f);
	}

	void batHd(){
		if (hdbam != null) {
			hdbam.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	public void batAni(){
		gameObject.GetComponent <Animator> ().enabled = true;
	}

	void OnMouseDown(){
		if (hdbam != null) {
			Destroy(hdbam.gameObject);
		}
		if (count == 0) {//mở n thì mở và ngược lại tình trạng đóng mở
			ConTrollerSound.sound.CallSoundGame(0);
			count=count+1;//tăng lên 1 để kiểm tra
			if (posIns != null) {
				//kim bấm mở ra thì mở hình lên nếu trùng nhau
				gameObject.GetComponent <Animator> ().enabled=false;
				xoa=Instantiate (thanhChonCuc,posIns.position,Quaternion.identity) as GameObject;
				xoa.transform.parent=posIns.transform;


				if(hdLayCuc!=null){
					hdLayCuc.SetActive(true);
				}
			}
			// The "Xoa" tag is how KeoCucDinh finds this bar to destroy it.
			if (xoa != null)
				xoa.tag="Xoa";
		} else if (count == 1) {
			//ngược lại của trên 
			gameObject.GetComponent <Animator> ().enabled=true;
			ConTrollerSound.sound.CallSoundGame(2);
			count=0;
			if (xoa != null)
				Destroy(xoa.gameObject);
			if(hdLayCuc!=null){
				hdLayCuc.SetActive(false);
			}
		}

}
}
