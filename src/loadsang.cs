using UnityEngine;

public class loadsang : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This waits 2 s, then plays the sound and loads 0.3 s later.
		Invoke ("thoi",2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void thoi(){
		
		ConTrollerSound.sound.CallSoundGame (2);
		
		Invoke ("Next", 0.3f);
	}
	
	void Next(){
		Loading.NextScreen="Money";
		Application.LoadLevel ("Loading");
	}

}
