/*
 * Gives a sprite button a press animation, an optional click sound and a delayed SendMessage
 * callback. With PressInUI off, OnMouseUpAsButton triggers Press; with it on, OnMouseDown records
 * where the touch began and OnMouseUp presses only for a short tap, so drags do not count. Press
 * and PressUp chain through HOTween completions or Invoke, and IsPress blocks new presses until
 * CallBack ends the cycle.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

[RequireComponent(typeof(AudioSource))]
public class TweenPress : MonoBehaviour {
	public bool PressInUI = false;
	public bool EnableCallback;
	public bool DisableCollider = false;
	public bool DisableAnimator;
	public enum ScaleType  { ScaleIn_Out, ScaleOut, None };
	public ScaleType scaleType = ScaleType.ScaleIn_Out;

	public GameObject OJCallback;
	public string MessageCallback;

	public float timeEff;
	bool IsPress = false;

	public bool PlaySoundClick;
	public AudioClip audioclick;
	public GameObject myHelp;

	public Transform Min_x;
	public Transform Max_x;
	public Transform Min_Y;
	public Transform Max_Y;
	public bool CheckTouchByX = false;
	public bool CheckTouchByY = false;


	private Vector3 BeginTouch;
	private Vector3 EndTouch;

	// Use this for initialization
	void Start () {
		
	}


	void OnMouseUpAsButton()
	{
		// Input is ignored while the game is paused with timeScale 0.
		if(Time.timeScale == 0)return;
		if(!GetComponent<TweenPress> ().enabled)return;
		if (DisableAnimator == true) {
						GetComponent<Animator> ().enabled = false;
				}
				if (PressInUI == false)
						Press ();
		}
	void OnMouseDown()
	{
		if(Time.timeScale == 0)return;
		if (DisableAnimator == true) {
			GetComponent<Animator> ().enabled = false;
			transform.rotation = Quaternion.Euler(Vector3.zero);
		}
		if (PressInUI == true) {
						BeginTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				}
		}
	void OnMouseUp()
	{
		if(Time.timeScale == 0)return;
		if(!GetComponent<TweenPress> ().enabled)return;
			if (PressInUI == true) {

		
						// The bounds test where the press began, not where it was released.
						if (CheckTouchByX == true) {
								if (BeginTouch.x < Min_x.position.x) 
										return;
								if (BeginTouch.x > Max_x.position.x) 
										return;
						}
						if (CheckTouchByY == true) {
								if (BeginTouch.y < Min_Y.position.y) 
										return;
								if (BeginTouch.y > Max_Y.position.y) 
										return;
						}
						EndTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						float d = Vector3.Distance (BeginTouch, EndTouch);
						// A world-space distance of 0.4 or less counts as a tap: from (0,0) to
						// (0.3,0.2) is about 0.36 and presses, to (0.5,0) is 0.5 and is ignored.
						if (Mathf.Abs (d) <= 0.4f) {
								Press ();
						}
				} 
		}

	void FinishTweenPress()
	{
		IsPress = false;
	}
	public void PlayAudio()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if (audioclick != null && !GetComponent<AudioSource> ().isPlaying) {
						GetComponent<AudioSource> ().clip = audioclick;
						GetComponent<AudioSource> ().volume = 1;
						GetComponent<AudioSource> ().loop = false;
						GetComponent<AudioSource> ().Play ();
				}
	}

	public void Press()
	{
		if (IsPress == false) {
						if (PlaySoundClick == true)
								PlayAudio ();
						IsPress = true;
			if(myHelp != null)
			myHelp.SetActive(false);

						if (DisableCollider == true)
								GetComponent<Collider2D> ().enabled = false;

						// Every mode takes two timeEff steps before CallBack: shrink then regrow,
						// grow then wait, or wait then wait; with timeEff 0.1 the callback fires
						// 0.2 s after the press.
						if (scaleType == ScaleType.ScaleIn_Out) {
								var tParms = new TweenParms ();
								tParms.Prop ("localScale", new Vector3(0.8f,0.8f,1));
								HOTween.To (transform, timeEff, tParms).ApplyCallback (CallbackType.OnComplete, PressUp);
						} else if (scaleType == ScaleType.ScaleOut) {
								var tParms = new TweenParms ();
								// ScaleOut leaves the object at 1.1, since PressUp restores scale
								// only for ScaleIn_Out.
								tParms.Prop ("localScale", new Vector3(1.1f,1.1f,1));

								HOTween.To (transform, timeEff, tParms).ApplyCallback (CallbackType.OnComplete, PressUp);

						} else {
								Invoke ("PressUp", timeEff);
						}
				}
	}

	void PressUp()
	{
		if (scaleType == ScaleType.ScaleIn_Out) {
						var tParms = new TweenParms ();
						// Restores an absolute scale of 1, whatever the scale was before the
						// press.
						tParms.Prop ("localScale",new Vector3(1,1,1));
						HOTween.To (transform, timeEff, tParms).ApplyCallback (CallbackType.OnComplete, CallBack);
				} else {
						Invoke ("CallBack", timeEff);
				}
		}

	void CallBack()
	{
		FinishTweenPress ();
		// DontRequireReceiver means a missing method on OJCallback raises no error, but OJCallback
		// itself must be assigned.
		if (EnableCallback == true)
						OJCallback.SendMessage (MessageCallback, SendMessageOptions.DontRequireReceiver);
		}



}
