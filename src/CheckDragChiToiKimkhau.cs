/*
 * When the dragged thread touches an object tagged BoxKim, stops its drag, parents it to that box
 * and slides it from local x -1 to 1 over 1 s. The Invoke delay matches the tween, so ShowKimDone
 * runs on arrival, hands KimkhauTrenmay to the controller and destroys the effect object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
public class CheckDragChiToiKimkhau : MonoBehaviour {
	public GameObject Parent;
	public ControlChonKimkhau Control;
	public GameObject KimkhauTrenmay;
	public GameObject KimkhauEff;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
				
				if (other.gameObject.tag == "BoxKim") {
						Parent.GetComponent<DrapItem> ().StopMove (true);
						Parent.transform.parent = other.transform;
						Parent.transform.localPosition = new Vector3 (-1, 0, 0);
						var tParms = new TweenParms ();
						tParms.Ease (EaseType.Linear);
					
						tParms.Prop ("localPosition", new Vector3 (1, 0, 0));
					
						HOTween.To (Parent.transform, 1f, tParms);
						Invoke ("ShowKimDone", 1f);
				}
		}
	void ShowKimDone() {
		Control.CallShowKimkhauTrenmay (KimkhauTrenmay);
				Destroy (KimkhauEff);
		}
}
