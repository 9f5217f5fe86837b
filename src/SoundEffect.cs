/*
 * Plays the game's one-shot sound effects through one AudioSource. In Awake it shows or hides the
 * banner ad according to ShowBanner, and in Start it plays the start clip. Each PlayAudio method
 * loads its clip into the shared source, which replaces whatever is playing. A clip plays only
 * when PlayerPrefs "IsSound" is 0 and the clip is assigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This attribute makes Unity add an AudioSource along with this component, so the GetComponent
/// calls below find one.
/// </summary>
[RequireComponent (typeof(AudioSource))]

public class SoundEffect : MonoBehaviour {


	public AudioClip audio_start;				//Sound Start
	public AudioClip audio_Finish;				//Sound Finish

	public AudioClip audio_showChecklist;		//Sound Howw to play
	public AudioClip audio_Cap;					//Sound Cap
	public AudioClip audio_CapSucess;			//Sound Cap Sucess
	public AudioClip[] audio_DoneAction;		//Sound Done one Step


	public bool ShowBanner;
    void Awake(){
        
        #region show Banner for opponent To YOUR APP

        if (ShowBanner) {
            MyAdsManager.Instance.ShowBanner ();
        } else {
            MyAdsManager.Instance.HideBanner ();
        }
        #endregion
    }

    #region 
      /// <summary>
      /// Unlike the other play methods, this one ignores the IsSound setting and the caller chooses
      /// whether the clip loops.
      /// </summary>
      public void PlayAudioStep(AudioClip a,bool loop){

		GetComponent<AudioSource>().clip = a;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().loop = loop;
		GetComponent<AudioSource>().Play ();

	}
	#endregion

	// Use this for initialization
	void Start () {
		PlayAudioStart ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region Sound Start
	public void PlayAudioStart(){
		// PlayerPrefs.GetInt returns 0 when the key is missing, so sound counts as on until it is
		// switched off.
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_start != null) {
				GetComponent<AudioSource> ().clip = audio_start;
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion

	#region Sound Cap
	public void PlayAudioCap(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_Cap != null) {
				GetComponent<AudioSource> ().clip = audio_Cap;
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioCapSucess(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_CapSucess != null) {
				GetComponent<AudioSource> ().clip = audio_CapSucess;
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion

	#region Sound Finish
	public void PlayAudioFinishScreen(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_Finish != null) {
				GetComponent<AudioSource> ().clip = audio_Finish;
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion

	#region Sound ShowChecklist
	public void PlayAudioShowChecklist(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_showChecklist != null) {
				GetComponent<AudioSource> ().clip = audio_showChecklist;
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion

	#region Sound Finish one Step
	public void PlayAudioFinishAction(){

		// Random.Range with ints excludes its maximum, so i is a valid index from 0 to Length − 1.
		int i = UnityEngine.Random.Range (0, audio_DoneAction.Length);
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			// This call never interrupts a clip that is already playing, so a step cheer is
			// skipped when the source is busy.
			if (audio_DoneAction[i] != null && !GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().clip = audio_DoneAction [i];
				GetComponent<AudioSource> ().volume = 1;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion

	#region Stop Sound
	public void StopAudioEffect(){
		// Stops the shared source whatever the IsSound setting is.
		GetComponent<AudioSource> ().Stop ();
	}
	#endregion
}
