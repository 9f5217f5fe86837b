using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;


public class TweenScrollEff : MonoBehaviour {

	public Transform Target;
	public float TimeSroll;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Scroll()
	{
		var tParms = new TweenParms();
		tParms.Ease(EaseType.EaseOutBounce);
		
		// Target's world position is read when Scroll is called, so later movement of Target is
		// not followed.
		tParms.Prop("position",  Target.position);
		
		HOTween.To(transform, TimeSroll, tParms);
	}
}
