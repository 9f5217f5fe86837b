using UnityEngine;

public class BtX: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Click(){
		ConTrollerSound.sound.CallSoundGame (0);
		// Shrinks the width to 0 over 0.3 s. The object stays active.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,1,0),"time",0.3f,
			"easetype",iTween.EaseType.linear));
	}
}
