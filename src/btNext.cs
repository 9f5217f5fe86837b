using UnityEngine;

public class btNext : MonoBehaviour {

	public string NextScreen;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void LoadScreen()
	{
		// The target scene is passed through a static field before the Loading scene opens.
		Loading.NextScreen=NextScreen;
		Application.LoadLevel("Loading");


	}
	void FishScreenMoney()
	{
		// The flag makes ShowBuyer play the served-customer exit on its next Start with IsSelect2
		// set.
		DataSetting.IsFinishScreenMoney=true;
		Application.LoadLevel("SelectDone");
	}
	
}
