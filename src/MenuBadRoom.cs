/*
 * Shows one panel from chon and hides the rest.
 */
using UnityEngine;

public class MenuBadRoom : MonoBehaviour {

	public GameObject[] chon;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtSeclect(int id){
		ConTrollerSound.sound.CallSoundGame (1);
		for (int i = 0; i < chon.Length; i++) {
			if(id == i){
                chon[id].gameObject.SetActive(true);
				iTween.ScaleTo(chon[id].gameObject,iTween.Hash("scale",new Vector3(1,1,0),"time",0.3f,
					"easetype",iTween.EaseType.easeOutBounce));
			}else {
                chon[i].gameObject.SetActive(false);
				// Each hidden panel's x-scale is reset to 0, so the next time it is selected it
				// bounces out from zero width. An id outside the array hides every panel.
				chon [i].transform.localScale = new Vector3 (0, 1,0);
			}
		}
	}
}
