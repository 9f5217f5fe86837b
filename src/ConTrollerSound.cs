/*
 * Holds three audio sources and plays clips on them for other scripts through the static sound
 * field set in Start; the laugh call also triggers an animation and schedules a random speech
 * clip.
 */
using UnityEngine;

public class ConTrollerSound : MonoBehaviour {

	public AudioSource cuoi;
	public AudioSource noi;
	public AudioSource game;
	public AudioClip[] clipCuoi;
	public AudioClip[] clipNoi;
	public AudioClip[] SoundGame;
	public GameObject thoMay;
	int x;
	public static ConTrollerSound sound;


	void Start () {
		sound = this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CallSoundGame(int id){
		game.clip = SoundGame [id];
		game.Play ();
	}
	public void CallSoundThoMayCuoi(){
		// The int overload of Random.Range excludes the upper bound, so a runs from 0 to Length-1.
		int a = Random.Range (0, clipCuoi.Length);
		cuoi.clip=clipCuoi[a];
		cuoi.Play ();
		if (thoMay != null) {
			thoMay.GetComponent <Animator>().SetTrigger("Cuoi");
		}
		Invoke ("CallSoundThoMayNoi", 0.1f);
		
	}
	void CallSoundThoMayNoi(){
		int a = Random.Range (0, clipNoi.Length);
		noi.clip=clipNoi[a];
		noi.Play ();
	}
}
