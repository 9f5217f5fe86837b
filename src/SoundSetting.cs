/*
 * Toggles sound on and off. Start makes the sprite and AudioListener.pause match PlayerPrefs
 * "IsSound", where 0 means on. Setting flips the value, pauses or resumes all audio, and stops or
 * restarts the background music.
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {

	public Sprite sprite_music;
	public Sprite sprite_nomusic;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () {

		render = GetComponent<SpriteRenderer>();
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			render.sprite = sprite_music;
			AudioListener.pause = false;
		}
		else
		{
			render.sprite = sprite_nomusic;
			AudioListener.pause = true;
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Setting(){

		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			render.sprite = sprite_nomusic;
			AudioListener.pause = true;
			PlayerPrefs.SetInt("IsSound",1);
			// The music object is looked up by the name "BG". If the scene has no such object,
			// only the listener pause and the saved value change.
			if (GameObject.Find ("BG") != null) {
				GameObject.Find ("BG").GetComponent<Sound> ().TurnoffSoundBG ();
			}
		}
		else
		{
			render.sprite = sprite_music;
			AudioListener.pause = false;
			PlayerPrefs.SetInt("IsSound",0);
			if (GameObject.Find ("BG") != null) {
				GameObject.Find ("BG").GetComponent<Sound> ().PlayAudioBG ();
			}
		}
	}
}
