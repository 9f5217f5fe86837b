/*
 * Ends a level: Finish shows the checklist popup with its sound when one is assigned, and
 * otherwise goes straight to the finish popup.
 */
using UnityEngine;

public class FinishScreen : MonoBehaviour {
    public GameObject btNext;
	public GameObject PopupChecklist;
	public GameObject PopupFinish;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Finish(){
		if(PopupChecklist!=null){
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioShowChecklist();
			PopupChecklist.SetActive(true);
		}else{
			ShowPopupFinish();
		}
	}
	/// <summary>
	/// Shows the finish popup after one second; ShowPopupFinish also hides the Next button and
	/// closes the checklist.
	/// </summary>
	void Call_ShowPopupFinish(){
		print("Call_ShowPopupFinish");
		Invoke("ShowPopupFinish",1);
	}
	void ShowPopupFinish(){
        if (btNext != null)
        {
            btNext.gameObject.SetActive(false);
        }
        GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishScreen();
        if (PopupFinish!=null)
        {
            PopupFinish.SetActive(true);
        }
        if (PopupChecklist !=null)
        {
            PopupChecklist.SetActive(false);
        }
    }
}
