using UnityEngine;

public class CanhTu : MonoBehaviour {

	public GameObject[] thanhChon;
	public GameObject btChupAnh;
	public Transform DiemSInh;




	GameObject Xoa;
	bool khoa;

	int count;
	public static CanhTu tu;
	// Use this for initialization


	void Start () {

		tu=this;
		khoa=true;


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// id indexes thanhChon. Each click spawns another bar, but Xoa keeps only the newest, so
	/// BtDown removes just that one.
	/// </summary>
	public void Click(int id){
		if (khoa) {
			ConTrollerSound.sound.CallSoundGame(2);
			Xoa = Instantiate (thanhChon [id].gameObject, transform.position, Quaternion.identity) as GameObject;

			Xoa.transform.SetParent(transform);
			Xoa.tag="Xoa";
		}
	}



	public void BtDown(){
		if (Xoa != null) {
			Destroy (Xoa.gameObject);
		}
	}

	/// <summary>
	/// The first print to touch shows the photo button.
	/// </summary>
	public void Count(){
		btChupAnh.SetActive (true);
		count++;
	}
	/// <summary>
	/// A print left the shirt; the photo button hides when none is left on it.
	/// </summary>
	public void CountTru(){
		count--;
		if (count == 0) {
			btChupAnh.SetActive (false);
		}
	}
}
