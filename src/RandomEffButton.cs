using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// While enabled (CheckActive enables it on an unlocked level's button), the button jumps now and
/// then: it grows a little and bounces back to its size, at random intervals of a few seconds.
/// </summary>
public class RandomEffButton : MonoBehaviour {

	public float minDelay = 2;
	public float maxDelay = 5;
	public float scaleJump = 1.2f;
	Vector3 scaleDefault;
	float timeNextJump;

	void Start () {
		scaleDefault = transform.localScale;
		timeNextJump = Time.time + Random.Range (minDelay, maxDelay);
	}

	void Update () {
		if (Time.time < timeNextJump)
			return;
		timeNextJump = Time.time + Random.Range (minDelay, maxDelay);
		transform.localScale = scaleDefault * scaleJump;
		TweenParms p = new TweenParms ();
		p.Ease (EaseType.EaseOutBounce);
		p.Prop ("localScale", scaleDefault);
		HOTween.To (transform, 0.5f, p);
	}
}
