/*
 * Animates a hint cursor along one segment between consecutive PointNote transforms. NextHelp
 * advances to the next segment and sets its duration. ShowHelp then starts a loop that snaps the
 * cursor to the segment start and tweens it linearly to the end with HOTween, repeating until
 * StopHelp cancels it.
 */
using UnityEngine;

public class HelpLine : MonoBehaviour
{
    public GameObject Cusor;
    public Transform[] PointNote;
    private Vector3 PointBegin;
    private Vector3 PointEnd;
    public float TimeDelay;
    int indexHelp = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Init()
    {
       
        PointBegin = PointNote[indexHelp].transform.position;
        // Needs indexHelp+1 inside PointNote, so with N points NextHelp can be called at most N-1
        // times.
        PointEnd = PointNote[indexHelp+1].transform.position;
    }

    public void ShowHelp()
    {
        Cusor.SetActive(true);
        TweenEffCusor();
    }

    void TweenEffCusor()
    {
      
        // A running tween means the loop is already going, so a repeated ShowHelp starts no second
        // loop.
        if(Holoville.HOTween.HOTween.IsTweening(Cusor.transform))
        {
            return;
        }
        Cusor.transform.position = PointBegin;
        Holoville.HOTween.TweenParms params1 = new Holoville.HOTween.TweenParms();
        params1.Ease(Holoville.HOTween.EaseType.Linear);
        params1.Prop("position", PointEnd);
        Holoville.HOTween.HOTween.To(Cusor.transform, TimeDelay, params1);
        // Each cycle reschedules itself 0.2 s after its tween's length.
        Invoke("TweenEffCusor", TimeDelay + 0.2f);
    }

    public void NextHelp(float time)
    {
        CancelInvoke();
        TimeDelay = time;
        indexHelp++;
        Init();
        Cusor.transform.position = PointBegin;
    }

    public void StopHelp()
    {
        CancelInvoke();
        Cusor.SetActive(false);
    }
}
