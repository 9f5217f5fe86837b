using UnityEngine;
using Holoville.HOTween;

public class BtPlay : MonoBehaviour
{
	public GameObject effect;
	private GameObject amthanhnen;

	// Use this for initialization
	void Start()
	{
		amthanhnen = GameObject.FindGameObjectWithTag ("SoundBg");
		amthanhnen.GetComponent<Sound> ().SetMusicBG(0);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnMouseDown()
	{
		effect.SetActive (true);
		gameObject.GetComponent<AudioSource> ().Play ();

		gameObject.GetComponent<Animator> ().enabled = true;
		// The 0.33 second delay lets the click sound and animation start before the scene changes;
		// Invoke finds load by name, so renaming it breaks this.
		Invoke ("load", 0.33f);
	}

	void load()
	{
		Debug.Log("load screen next");
		DataSetting.ResetBuyerShow();//reset neu khach da hien
		// Set before loading so the Loading scene knows to open Select next.
		Loading.NextScreen = "Select";
		Application.LoadLevel ("Loading");
	}
}
