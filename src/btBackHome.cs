using UnityEngine;

public class btBackHome : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LoadScreen()
	{
		
		// Opens Home directly, without the Loading scene.
		Application.LoadLevel ("Home");
	}
}
