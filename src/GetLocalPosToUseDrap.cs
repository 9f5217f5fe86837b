/*
 * Copies the object's starting local position into DrapItem as its return point.
 */
using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetLocal();
	}
	public void GetLocal(){
		GetComponent<DrapItem>().positionDefaultToUse=transform.localPosition;
	}
}
