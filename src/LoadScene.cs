using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown(){
		ConTrollerSound.sound.CallSoundGame (2);
		// The 0.3 s delay lets the click sound start before the scene changes.
		Invoke ("Next", 0.3f);
	}

	void Next(){
		// Loading reads NextScreen to decide which scene follows.
		Loading.NextScreen="Money";
		Application.LoadLevel ("Loading");
	}
}
