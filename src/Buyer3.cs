/*
 * Brings a buyer in through a door the same way Buyer does, then keeps it pacing between NewPos
 * and NewPos2 forever. Start runs the entry walk, or on the second select screen shows Think at
 * once and starts pacing from wherever the object stands. Move hands over to MoveLoop after Think
 * appears, and MoveLoop starts a fresh copy of itself at the end of each round trip, so one loop
 * runs at a time.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class Buyer3 : MonoBehaviour {
	public GameObject Door;
	public SkeletonAnimation ani;
	public Transform NewPos;
	public Transform NewPos2;
	public float time;
	public GameObject Think;
	
	public AudioClip audio_dooropen;
	public AudioClip audio_doorclose;
	public bool IsAtScreenSelect2 = false;

	// Use this for initialization
	void Start () {
		if(IsAtScreenSelect2 == false)
		StartCoroutine (Move ());
		else {
			Think.SetActive(true);
			StartCoroutine (MoveLoop());
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator Move()
	{
		if(DataSetting.IsAtDressScreen == false)
			PlayAudioEff (audio_dooropen);
		Door.GetComponent<Animator> ().SetInteger ("state", 1);
		yield return new WaitForSeconds (1f);
		ani.AnimationName = "di";
		ani.loop = true;
		ani.Reset ();
		var tParms = new TweenParms();
		tParms.Ease(EaseType.Linear);
		
		tParms.Prop("position",  NewPos.position);
		
		HOTween.To(transform, time, tParms);
		yield return new WaitForSeconds(2f);
		if(DataSetting.IsAtDressScreen == false)
			PlayAudioEff (audio_doorclose);
		Door.GetComponent<Animator> ().SetInteger ("state", 2);
		yield return new WaitForSeconds(time - 2f);
		ani.AnimationName = "dung";
		ani.loop = true;
		ani.Reset ();
		// Negative x scale mirrors the character; MoveLoop keeps -1 for the leg toward NewPos2 and
		// +1 for the leg back toward NewPos.
		transform.localScale = new Vector3 (-1, 1, 1);
		yield return new WaitForSeconds(1f);
		Think.SetActive (true);

		// Random.Range with int arguments excludes the maximum, so this pause is 5 or 6 whole
		// seconds, and the 3-to-5 idles in MoveLoop are 3 or 4.
		yield return new WaitForSeconds (Random.Range (5, 7));
		StartCoroutine (MoveLoop ());
	}
	IEnumerator MoveLoop()
	{
		transform.localScale = new Vector3 (-1, 1, 1);
		ani.AnimationName = "di";
		ani.loop = true;
		ani.Reset ();
		var tParms = new TweenParms();
		tParms.Ease(EaseType.Linear);
		
		tParms.Prop("position",  NewPos2.position);
		
		HOTween.To(transform, 5, tParms);
		// The fixed 5 s wait matches the 5 s tween, so the idle clip starts on arrival.
		yield return new WaitForSeconds(5f);
		ani.AnimationName = "dung";
		ani.loop = true;
		ani.Reset ();
		yield return new WaitForSeconds(Random.Range(3, 5));
		
		transform.localScale = new Vector3 (1, 1, 1);
		ani.AnimationName = "di";
		ani.loop = true;
		ani.Reset ();
		var tParms2 = new TweenParms();
		tParms2.Ease(EaseType.Linear);
		
		tParms2.Prop("position",  NewPos.position);
		
		HOTween.To(transform, 5, tParms2);
		yield return new WaitForSeconds(5f);
		ani.AnimationName = "dung";
		ani.loop = true;
		ani.Reset ();
		
		yield return new WaitForSeconds(Random.Range(3, 5));
		
		StartCoroutine (MoveLoop ());

	}
	void PlayAudioEff(AudioClip a)
	{
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if (a != null ) {
			GetComponent<AudioSource>().clip = a;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play ();
		}
	}
}
