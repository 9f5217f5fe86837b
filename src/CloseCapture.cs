using UnityEngine;

public class CloseCapture : MonoBehaviour {

	public GameObject gr;
	public GameObject gr_button1;
	public GameObject gr_button2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// State 1 starts the closing animation, which is expected to call CloseCap.
	/// </summary>
	void RunAniClose(){
		GetComponent<Animator>().SetInteger("state",1);
	}

	void CloseCap(){
		// Closing is ignored while the game is paused.
		if(Time.timeScale==0)
			return;
		if (gr_button1 != null)
			gr_button1.SetActive(true);
		if (gr_button2 != null)
			gr_button2.SetActive(true);
		gr.SetActive (false);
	}
}
