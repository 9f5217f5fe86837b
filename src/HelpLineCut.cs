/*
 * Walks a hint cursor along a chain of PointNote objects. Each loop cycle takes the next pair of
 * consecutive points, snaps the cursor to the first and tweens it linearly to the second with
 * HOTween, then starts over at the beginning of the chain. ShowHelp starts the loop, StopHelp ends
 * it and resets the position, and SetPointNote swaps the chain.
 */
using UnityEngine;

public class HelpLineCut : MonoBehaviour
{
    public GameObject Cusor;
    public GameObject[] PointNote;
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
        indexHelp++;
        // Wraps one short of the last point because each segment also reads the following point.
        // With 3 points the segments run 0-1, 1-2, then back to 0-1.
        if(indexHelp == PointNote.Length -1)
        {
            indexHelp = 0;
        }
        PointBegin = PointNote[indexHelp].transform.position;
        PointEnd = PointNote[indexHelp + 1].transform.position;
    }

    public void ShowHelp()
    {
        Cusor.SetActive(true);
        TweenEffCusor();
    }

    void TweenEffCusor()
    {

        if (Holoville.HOTween.HOTween.IsTweening(Cusor.transform))
        {
            return;
        }
        // The segment advances every cycle, so the cursor steps along the chain rather than
        // repeating one segment.
        Init();
        Cusor.transform.position = PointBegin;
        Holoville.HOTween.TweenParms params1 = new Holoville.HOTween.TweenParms();
        params1.Ease(Holoville.HOTween.EaseType.Linear);
        params1.Prop("position", PointEnd);
        Holoville.HOTween.HOTween.To(Cusor.transform, TimeDelay, params1);
        Invoke("TweenEffCusor", TimeDelay + 0.1f);
    }

    public void StopHelp()
    {
        // Resetting to -1 makes the next ShowHelp begin at the first segment.
        indexHelp = -1;
        CancelInvoke();
        Cusor.SetActive(false);
    }

    public void SetPointNote(GameObject[] _pointNote)
    {
        PointNote = _pointNote;
        // A new chain also restarts from its first segment.
        indexHelp = -1;
    }
}
