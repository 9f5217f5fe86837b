using UnityEngine;

/// <summary>
/// The background music, on the object named "BG" and tagged "SoundBg". Music and the touch sound
/// play only while the "IsSound" preference is 0 (sound on).
/// </summary>
public class Sound : MonoBehaviour {

	public AudioSource sourceBG;
	public AudioSource sourceTouch;
	public AudioClip[] musicBG;			//one clip for each screen
	public AudioClip audioTouch;

	/// <summary>
	/// Switches to music id and plays it while sound is on.
	/// </summary>
	public void SetMusicBG(int id){
		sourceBG.clip = musicBG [id];
		sourceBG.loop = true;
		PlayAudioBG ();
	}

	public void PlayAudioBG(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			sourceBG.volume = 1;
			sourceBG.Play ();
		}
	}

	public void TurnoffSoundBG(){
		sourceBG.Stop ();
	}

	public void PlaySoundTouch(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			sourceTouch.clip = audioTouch;
			sourceTouch.loop = false;
			sourceTouch.Play ();
		}
	}
}
