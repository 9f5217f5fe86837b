using UnityEngine;

public class DrapToShowAction : MonoBehaviour {
	public Collider2D Target;
	public GameObject MyAction;
	DrapItem myDrap;
	// Use this for initialization
	void Start () {
		myDrap=GetComponent<DrapItem>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// A drop counts only when the dragged item's trigger touches the exact Target collider.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.Equals(Target)){
			// Stops the drag first so Update's release path does not also call RestorePosition.
			myDrap.StopMove(false);
			MyAction.SetActive(true);
			myDrap.SetPosDefault_MoveEff();
		}
	}
}
