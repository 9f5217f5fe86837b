/*
 * Detects the end of a cleanup step. It sets background music track 3 at start and plays a looping
 * sound while the object is pressed. Each unpaused frame it checks whether any object named Rac
 * remains. When none do, it runs a one-time finish that stops and resets the DrapItem movement,
 * stops the sound, shows the done effect, plays the finish sound and shows the buyer.
 */
using UnityEngine;

public class Mayhutbui : MonoBehaviour
{
    public SoundEffect SoundPlay;
    public GameObject effDone;
    public GameObject ShowBuyer;

    public AudioClip audioeff;

    GameObject amthanhnen;

    // Use this for initialization
    void Start()
    {
        // Needs an object tagged SoundBg with a Sound component in the scene.
        amthanhnen = GameObject.FindGameObjectWithTag("SoundBg");
        amthanhnen.GetComponent<Sound>().SetMusicBG(3);
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        // GameObject.Find returns only active objects, so the finish also fires once every Rac
        // object is inactive.
        if (GameObject.Find("Rac") == null && !isFinish)
        {
            isFinish = true;
            GetComponent<DrapItem>().StopMove(true);
            GetComponent<DrapItem>().SetPosDefault_MoveEff();
            GetComponent<AudioSource>().Stop();
            effDone.SetActive(true);
            SoundPlay.PlayAudioFinishAction();
            ShowBuyer.SetActive(true);
        }
    }
    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        PlayAudioEffLoop(audioeff);
    }
    void OnMouseUp()
    {
        GetComponent<AudioSource>().Stop();
    }
    private void PlayAudioEffLoop(AudioClip a)
    {
        // Sound plays only when IsSound is 0, which is also the value when the key was never
        // saved.
        if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            if (a != null)
            {
                GetComponent<AudioSource>().clip = a;
                GetComponent<AudioSource>().volume = 1;
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// Keeps the finish block to a single run.
    /// </summary>
    bool isFinish;
}
