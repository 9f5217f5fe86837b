/*
 * Walks a buyer in through a door when the scene starts, or, when IsAtScreenSelect2 is set, just
 * shows Think at once. Move runs as one coroutine: the door opens, the walk clip plays while
 * HOTween slides the object to NewPos over time seconds, the door closes, then the idle clip and
 * Think come on.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class Buyer : MonoBehaviour {
	public GameObject Door;
	public SkeletonAnimation ani;
	public Transform NewPos;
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
		// The tween started 1 s in and lasts time, and 1 + 2 + (time - 2) is 1 + time, so the idle
		// clip starts as the tween ends; with time 5 that is 6 s after start.
		yield return new WaitForSeconds(time - 2f);
		ani.AnimationName = "dung";
		ani.loop = true;
		ani.Reset ();
		yield return new WaitForSeconds(1f);
		Think.SetActive (true);
	}
	void PlayAudioEff(AudioClip a)
	{
		// Sound plays only while the IsSound preference is 0, which is also what GetInt returns
		// for a key never saved.
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if (a != null ) {
			GetComponent<AudioSource>().clip = a;
			GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().Play ();
		}
	}
}
