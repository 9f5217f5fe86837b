/*
 * Shows a talking popup. Awake shrinks root to zero, and Start grows it to 1.2 with a bounce over
 * one second while a zoom sound plays. When the growth ends, the character animates and the talk
 * clip plays. ClosePopup then shrinks the popup over 0.7 seconds, sends the method name in mess to
 * ReceiveMessOJ and destroys this object.
 */
using UnityEngine;
using Holoville.HOTween;

public class MollyTalk : MonoBehaviour {
	public GameObject root;
	public Animator CharMolly;
	public AudioClip audiopopup,audiopopup_phongto,audiopopup_thunho;
	public GameObject ReceiveMessOJ;
	public string mess;
	// Use this for initialization
	void Awake () {
		root.transform.localScale=Vector3.zero;
	}
	void Start () {
		PlayAudioZoom(audiopopup_phongto);
			TweenParms parms=new TweenParms();
			parms.Prop("localScale", new Vector3(1.2f,1.2f,1));
			parms.Ease(EaseType.EaseOutBounce);
			HOTween.To(root.transform,1,parms).ApplyCallback(CallbackType.OnComplete,PlayAudioPopup);
	}
	void ClosePopup () {
		PlayAudioZoom(audiopopup_thunho);
		CharMolly.SetInteger("state",0);
		GetComponent<AudioSource>().Stop();
		CancelInvoke();
			TweenParms parms=new TweenParms();
			parms.Prop("localScale", new Vector3(0,0,0));
			parms.Ease(EaseType.Linear);
			HOTween.To(root.transform,0.7f,parms).ApplyCallback(CallbackType.OnComplete,MessCustom);
		
	}
	void MessCustom(){
		if(ReceiveMessOJ!=null){
			ReceiveMessOJ.SendMessage(mess,SendMessageOptions.DontRequireReceiver);
		}
		Destroy(gameObject);
	}
	void PlayAudioPopup(){
		CharMolly.SetInteger("state",1);
		if(PlayerPrefs.GetInt("IsSound")==0){
            if (audiopopup != null)
            {
                GetComponent<AudioSource>().clip = audiopopup;
                GetComponent<AudioSource>().loop = false;
                GetComponent<AudioSource>().Play();
            }
		}
        // The close is timed by the clip length even when sound is off, falling back to three
        // seconds without a clip; a 2 s clip closes 2.5 s after the growth ends.
        if (audiopopup == null)
        {
            Invoke("ClosePopup", 3);
        }
        else
            Invoke("ClosePopup",audiopopup.length+0.5f);
	
	}
	void PlayAudioZoom(AudioClip a){
		if(PlayerPrefs.GetInt("IsSound")==0 && a!=null){
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}
}
