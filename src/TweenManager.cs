/*
 * Moves an object between its starting local position, captured in Awake, and posNew, optionally
 * destroying it when the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

[RequireComponent(typeof(AudioSource))]
public class TweenManager : MonoBehaviour {
	public Vector3 posNew;
	Vector3 posDf;
	public float TimeMove;
	public EaseType easeType;
	bool destroy = false;


	void Awake()
	{
		posDf = transform.localPosition;
	}
	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void MoveToNewPosition(bool des)
	{
		destroy = des;
		var tParms = new TweenParms();
		tParms.Prop("localPosition", posNew);
		tParms.Ease(easeType);
		
		HOTween.To(transform, TimeMove, tParms)
			.ApplyCallback(CallbackType.OnComplete, Kill);
	}
	public void MoveBackPositionDefault(bool des)
	{
		destroy = des;

		// The return tween sets no ease, so it uses HOTween's default instead of easeType.
		var tParms = new TweenParms();
		tParms.Prop("localPosition", posDf);

		HOTween.To(transform, TimeMove, tParms)
			.ApplyCallback(CallbackType.OnComplete, Kill);
	}
	/// <summary>
	/// destroy holds the flag from the latest move call, so an earlier tween still running reads
	/// that value when it completes.
	/// </summary>
	void Kill()
	{
		if (destroy == true)
			Destroy (gameObject);
	}
	public void SetPositionDefault()
	{
		transform.localPosition = posDf;
	}

}
