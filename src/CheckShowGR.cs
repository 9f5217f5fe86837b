/*
 * Swaps panels: each gr_disactive group is hidden and its TweenManager sent back, then gr_active
 * is shown and tweened to its new position.
 */
using UnityEngine;

public class CheckShowGR : MonoBehaviour {
	public GameObject gr_active;
	public GameObject[] gr_disactive;

	public void ShowMyGr () {
		foreach(GameObject gr in gr_disactive){
			gr.SetActive(false);
			gr.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		}
		gr_active.SetActive(true);
		gr_active.GetComponent<TweenManager>().MoveToNewPosition(false);
	}

	public void CloseAllGr(){
		gr_active.SetActive(false);
	}
}
