/*
 * Enables this object's Animator one second after Start, through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class ThanhLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(load());
	}
	
	IEnumerator load(){
		yield return new WaitForSeconds (1);
		gameObject.GetComponent <Animator> ().enabled = true;
	}
	void Update () {
	

	}
}
