using UnityEngine;

/// <summary>
/// Makes an item playable: its collider on, and its animator on in the state StateAnimatorActive.
/// DrapItem reads the same state when it turns the animator back on after a drag.
/// </summary>
public class ActiveToPlay : MonoBehaviour {

	public int StateAnimatorActive;

	public void Active(){
		GetComponent<Collider2D> ().enabled = true;
		if (GetComponent<Animator> () != null) {
			GetComponent<Animator> ().enabled = true;
			GetComponent<Animator> ().SetInteger ("state", StateAnimatorActive);
		}
	}
}
