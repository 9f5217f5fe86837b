/*
 * Handles the drawing step. Pressing shows BoxDraw; on release, the Vephacthao component on
 * BoxDraw reports whether the drawing is done. If not, the hint line is shown again 1.1 s later.
 * If so, the hint stops, each GrNeedFade group fades out, a done particle effect is spawned,
 * GuiControl schedules the next step and this object is destroyed.
 */
using UnityEngine;

public class PhanDrag : MonoBehaviour
{
    public GameObject BoxDraw;
    public GameObject HelpControl;
    public GameObject ParticleEffDone;
    public GameObject[] GrNeedFade;
    public GuiControl Control;
    // Use this for initialization
    void Start()
    {
        // Plays the finish sound on an object named SoundDone when one exists.
        if (GameObject.Find("SoundDone") != null)
        {
            GameObject.Find("SoundDone").GetComponent<SoundEffect>().PlayAudioFinishAction();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        BoxDraw.SetActive(true);
    }

    void OnMouseUp()
    {
        BoxDraw.SetActive(false);
        bool IsDone = BoxDraw.GetComponent<Vephacthao>().IsDoneAction;
        if (!IsDone)
        {
            // Cancelling first means quick repeated releases leave a single pending hint, 1.1 s
            // after the last release.
            CancelInvoke();
            Invoke("CallShowHelp", 1.1f);
        }
        else
        {
            HelpControl.GetComponent<HelpLine>().StopHelp();
            for (int i = 0; i < GrNeedFade.Length; i++)
            {
                GrNeedFade[i].GetComponent<FadeManager>().Lammo();
            }
            // The particle template stays as it is; an activated clone at its position plays the
            // effect.
            GameObject clone = Instantiate(ParticleEffDone, ParticleEffDone.transform.position, Quaternion.identity) as GameObject;
            clone.SetActive(true);
            Control.Call_KeoActive();
            Destroy(this.gameObject);
        }
    }

    void CallShowHelp()
    {
        HelpControl.GetComponent<HelpLine>().ShowHelp();
    }
}
