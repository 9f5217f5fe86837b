/*
 * Drives a character's reactions: each public action sets the Animator's integer "state", switches
 * the Mouth component on mouthCtrl to a matching state, and some also play a clip on the shared
 * AudioSource. Sound plays only while PlayerPrefs "IsSound" is 0, which is also GetInt's result
 * when the key is unset. Start begins a self-rescheduling idle-voice loop.
 */
using UnityEngine;

public class CharControl : MonoBehaviour {
	public AudioClip[] audio_smile;
	public AudioClip audio_sad;
	public AudioClip[] audio_waiting;
	public AudioClip audio_eat;
	public AudioClip audio_dink;
	public GameObject mouthCtrl;
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the max, so the delay is 5 or 6 seconds.
		Invoke ("PlayAudioWaiting",Random.Range(5,7));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Smile(){
		PlayAudioSmile ();
		GetComponent<Animator> ().SetInteger ("state", 1);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Cuoi);
		// Stand fires 2 seconds later and overrides any action taken in between.
		Invoke ("Stand", 2);
	}
	public void Sad(){
		GetComponent<Animator> ().SetInteger ("state", 0);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Buon);
	}
	public void Stand(){
		GetComponent<Animator> ().SetInteger ("state", 0);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Vuive);
	}
	public void Speak(){
		GetComponent<Animator> ().SetInteger ("state", 0);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Noichuyen);
	}

	public void Eat(){
		PlayAudioEat ();
		GetComponent<Animator> ().SetInteger ("state", 0);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Anuong);
	}
	public void Drink(){
		PlayAudioDink ();
		GetComponent<Animator> ().SetInteger ("state", 2);
		mouthCtrl.GetComponent<Mouth> ().ChangeState (Mouth.MyState._Noichuyen);
	}
	void PlayAudioSmile(){
		// Index runs from 0 to Length-1, so the array must be non-empty.
		int index = Random.Range (0, audio_smile.Length);
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_smile [index] != null) {
			GetComponent<AudioSource> ().clip = audio_smile [index];
			GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
	}
	void PlayAudioEat(){
        
        if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_eat != null) {
			GetComponent<AudioSource> ().clip = audio_eat;
			GetComponent<AudioSource> ().volume = 1f;
			// A looping clip plays until another replaces it, and meanwhile PlayAudioWaiting stays
			// silent.
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}
	void PlayAudioDink(){
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_dink != null) {
			GetComponent<AudioSource> ().clip = audio_dink;
			GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}
	void PlayAudioWaiting(){
		int index = Random.Range (0, audio_waiting.Length);
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_waiting [index] != null && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource> ().clip = audio_waiting [index];
			GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
		// Reschedules whether or not a clip played, so the idle check repeats every 5 or 6
		// seconds.
		Invoke ("PlayAudioWaiting", Random.Range (5, 7));
	}
}
