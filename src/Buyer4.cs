/*
 * Scripts a longer buyer entrance across three waypoints, swapping between two skeleton renderers
 * on the way, then paces between NewPos4 and NewPos3 forever. Start runs Move, or on the second
 * select screen shows Think and starts MoveLoop directly. Move's waits match each tween's length,
 * giving this timeline: door opens at 0 s, walk to NewPos1 from 1 s to 11 s, the aniquaylung body
 * moves to NewPos2 until 15 s and on to NewPos3 until 19 s, then anibt idles and Think appears at
 * 20 s.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
public class Buyer4 : MonoBehaviour {
	public GameObject Door;
	public SkeletonAnimation anibt;
	public SkeletonAnimation aniquaylung;
	public Transform NewPos1;
	public Transform NewPos2;
	public Transform NewPos3;
	public Transform NewPos4;

	public GameObject Think;
	
	public AudioClip audio_dooropen;
	public AudioClip audio_doorclose;
	public bool IsAtScreenSelect2 = false;

	// Use this for initialization
	void Start () {
		if(IsAtScreenSelect2 == false)
		StartCoroutine (Move());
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
		anibt.AnimationName = "di";
		anibt.loop = true;
		anibt.Reset ();
		var tParms = new TweenParms();
		tParms.Ease(EaseType.Linear);
		
		tParms.Prop("position",  NewPos1.position);
		
		HOTween.To(transform, 10f, tParms);
		yield return new WaitForSeconds(2f);
		if(DataSetting.IsAtDressScreen == false)
			PlayAudioEff (audio_doorclose);
		Door.GetComponent<Animator> ().SetInteger ("state", 2);
		// 2 s plus 8 s here lines up with the 10 s tween started after the first 1 s wait.
		yield return new WaitForSeconds(8f);

		
		// Only the GameObjects are swapped; no animation name is set on aniquaylung, so it plays
		// whatever its own setup defines.
		anibt.gameObject.SetActive (false);
		aniquaylung.gameObject.SetActive (true);
		var tParms2 = new TweenParms();
		tParms2.Ease(EaseType.Linear);
		
		tParms2.Prop("position",  NewPos2.position);
		
		HOTween.To(transform, 4f, tParms2);


		yield return new WaitForSeconds (4);
		transform.localScale = new Vector3 (-1, 1, 1);
		var tParms3 = new TweenParms();
		tParms3.Ease(EaseType.Linear);
		
		tParms3.Prop("position",  NewPos3.position);
		
		HOTween.To(transform, 4f, tParms3);

		yield return new WaitForSeconds (4);
		anibt.gameObject.SetActive (true);
		aniquaylung.gameObject.SetActive (false);
		anibt.AnimationName = "dung";
		anibt.loop = true;
		anibt.Reset ();
		yield return new WaitForSeconds(1f);
		Think.SetActive (true);

		// 5 or 6 seconds, since the int Random.Range excludes its maximum.
		yield return new WaitForSeconds (Random.Range (5, 7));
		StartCoroutine (MoveLoop ());
	}
	IEnumerator MoveLoop()
	{
		transform.localScale = new Vector3 (-1, 1, 1);
		anibt.AnimationName = "di";
		anibt.loop = true;
		anibt.Reset ();
		var tParms = new TweenParms();
		tParms.Ease(EaseType.Linear);
		
		tParms.Prop("position",  NewPos4.position);
		
		HOTween.To(transform, 10f, tParms);
		yield return new WaitForSeconds(10f);
		anibt.AnimationName = "dung";
		anibt.loop = true;
		anibt.Reset ();
		// Waits 3 or 4 whole seconds at each end before turning round.
		yield return new WaitForSeconds(Random.Range(3, 5));
		
		transform.localScale = new Vector3 (1, 1, 1);
		anibt.AnimationName = "di";
		anibt.loop = true;
		anibt.Reset ();
		var tParms2 = new TweenParms();
		tParms2.Ease(EaseType.Linear);
		
		tParms2.Prop("position",  NewPos3.position);
		
		HOTween.To(transform, 10f, tParms2);
		yield return new WaitForSeconds(10f);
		anibt.AnimationName = "dung";
		anibt.loop = true;
		anibt.Reset ();
		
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
