/*
 * Runs a nine-stage guided drag on this object. Each call to InitDirectionMove advances the stage:
 * it shows that stage's help object, sets the one drag direction allowed and picks which line
 * array will be revealed. While the mouse drags, a coroutine samples the pointer twice; if the
 * movement points the allowed way, it nudges the object and reveals line pieces through ShowLine.
 * Mouse down and up set the Maykhau animator state, hide or restore the help object and start or
 * stop a looping sound. The call after stage 8 ends the sequence, turns off mouse input and swaps
 * in the finished group.
 */
using UnityEngine;
using System.Collections;

public class DragVaiCanmay : MonoBehaviour
{
    /// <summary>
    /// CheckDirectionTouch moves the object only when the sampled drag matches the current value,
    /// so None blocks all movement.
    /// </summary>
    public enum DirectDrag
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4,
        Down_Right = 5,
        Down_Left = 6,
        Up_Right = 7,
        Up_Left = 8
    }

    public DirectDrag dir = DirectDrag.Up;
    /// <summary>
    /// Stage counter that starts at -1, so the first InitDirectionMove call lands on stage 0.
    /// Stages 0 to 8 read HelpDir[stage], so HelpDir needs at least nine entries.
    /// </summary>
    private int indexDirMove = -1;
    /// <summary>
    /// Minimum world-space distance between the two pointer samples for a drag to count; shorter
    /// movement is ignored.
    /// </summary>
    public float MinCheckLength;
    /// <summary>
    /// Speed: each accepted sample moves the object by ValueMove * Time.deltaTime along each axis
    /// its direction uses.
    /// </summary>
    public float ValueMove;
    public GameObject Maykhau;
    public GameObject[] Line1;
    public GameObject[] Line2;
    public GameObject[] Line3;
    public GameObject[] Line4;
    public GameObject[] Line5;
    public GameObject[] Line6;
    public GameObject[] Line7;
    public GameObject[] Line8;
    public GameObject[] Line9;

    public GameObject[] HelpDir;
    private GameObject HelpCurrent;
    /// <summary>
    /// Line array of the current stage, revealed piece by piece by ShowLine.
    /// </summary>
    private GameObject[] LineTmp;
    public AudioClip audioMaykhau;

    public GameObject GrQuanAoHoanthien;
    public GameObject GrMaykhau;

    // Use this for initialization
    void Start()
    {
 
    }
    /// <summary>
    /// Pointer positions in world space, taken 0.002 s apart by CheckDirectionTouch.
    /// </summary>
    Vector3 PosCheck1, PosCheck2;
    /// <summary>
    /// True while a CheckDirectionTouch coroutine is running, so OnMouseDrag starts at most one at
    /// a time.
    /// </summary>
    bool IsCheckDirectionTouch;

    // Update is called once per frame
    void Update()
    {
       

    }
    public void InitDirectionMove()
    {
        // Each call moves to the next stage. That stage's branch sets help, direction and lines,
        // and resets indexLine so the reveal starts at the first piece.
        indexDirMove++;
        if(indexDirMove == 0)
        {
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up;
            indexLine = 0;
            LineTmp = Line1;
            // The collider is enabled only here, so drag and mouse-button events arrive only after
            // stage 0 is set up.
            this.gameObject.GetComponent<Collider2D>().enabled = true;
        }
        else if(indexDirMove == 1)
        {
            // The previous stage's help object is destroyed before the next one is shown.
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up_Left;
            indexLine = 0;
            LineTmp = Line2;
        }
        else if (indexDirMove == 2)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up;
            indexLine = 0;
            LineTmp = Line3;
        }
        else if (indexDirMove == 3)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Right;
            indexLine = 0;
            LineTmp = Line4;
        }
        else if (indexDirMove == 4)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up;
            indexLine = 0;
            LineTmp = Line5;
        }
        else if (indexDirMove == 5)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Left;
            indexLine = 0;
            LineTmp = Line6;
        }
        else if (indexDirMove == 6)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up;
            indexLine = 0;
            LineTmp = Line7;
        }
        else if (indexDirMove == 7)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up_Right;
            indexLine = 0;
            LineTmp = Line8;
        }
        else if (indexDirMove == 8)
        {
            Destroy(HelpDir[indexDirMove - 1]);
            HelpCurrent = HelpDir[indexDirMove];
            HelpCurrent.SetActive(true);
            this.dir = DirectDrag.Up;
            indexLine = 0;
            LineTmp = Line9;
        }
        else
        {
            // Past stage 8, disabling the collider stops further mouse input. IsDoneAction then
            // keeps OnMouseUp from re-showing help.
            this.gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(HelpCurrent);
            this.dir = DirectDrag.None;
            IsDoneAction = true;
            print(" Show Quan Ao Hoan Thien");
            GrQuanAoHoanthien.SetActive(true);
            Destroy(GrMaykhau);
        }
    }
    void OnMouseDrag()
    {
        // A paused game (timeScale 0) ignores drags.
        if(Time.timeScale == 0)
        {
            return;
        }
        if (!IsCheckDirectionTouch)
        {
            IsCheckDirectionTouch = true;
            StartCoroutine(CheckDirectionTouch());
        }

    }

    IEnumerator CheckDirectionTouch()
    {
        // The two samples bracket a short wait, so their difference is the pointer's recent
        // movement.
        PosCheck1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        yield return new WaitForSeconds(0.002f);
        PosCheck2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector2 CurrentDirect = new Vector2(PosCheck2.x - PosCheck1.x, PosCheck2.y - PosCheck1.y);
        // Movement no longer than MinCheckLength is dropped. The flag is still cleared below, so
        // the next drag frame samples again.
        if (CurrentDirect.magnitude > MinCheckLength)
        {
            CurrentDirect.Normalize();
            // Example: samples at (0,0) and (0.05,0.4) normalise to about (0.124,0.992). Here x
            // lies in (-0.25,0.25) and y > 0, so with dir Up the object moves up.
            if (CurrentDirect.y > 0 && CurrentDirect.x > -0.25f && CurrentDirect.x < 0.25f && this.dir == DirectDrag.Up)
            {
                transform.Translate(0, ValueMove * Time.deltaTime, 0);
                ShowLine();
              
            }
            else if (CurrentDirect.y < 0 && CurrentDirect.x > -0.25f && CurrentDirect.x < 0.25f && this.dir == DirectDrag.Down)
            {
                transform.Translate(0, -ValueMove * Time.deltaTime, 0);
                ShowLine();
            
            }
            else if (CurrentDirect.x < 0 && CurrentDirect.y > -0.25f && CurrentDirect.y < 0.25f && this.dir == DirectDrag.Left)
            {
                transform.Translate(-ValueMove * Time.deltaTime, 0, 0);
                ShowLine();
            }

            else if (CurrentDirect.x > 0 && CurrentDirect.y > -0.25f && CurrentDirect.y < 0.25f && this.dir == DirectDrag.Right)
            {
                transform.Translate(ValueMove * Time.deltaTime, 0, 0);
                ShowLine();
            }
            else if (CurrentDirect.x > 0 && CurrentDirect.y > 0.25f && this.dir == DirectDrag.Up_Right)
            {
                transform.Translate(ValueMove * Time.deltaTime, ValueMove * Time.deltaTime, 0);
                ShowLine();
            }
            else if (CurrentDirect.x < 0 && CurrentDirect.y > 0.25f && this.dir == DirectDrag.Up_Left)
            {
                transform.Translate(-ValueMove * Time.deltaTime, ValueMove * Time.deltaTime, 0);
                ShowLine();
            }
            else if (CurrentDirect.y < 0 && CurrentDirect.x < -0.25f && this.dir == DirectDrag.Down_Left)
            {
                transform.Translate(-ValueMove * Time.deltaTime, -ValueMove * Time.deltaTime, 0);
                ShowLine();
            }
            else if (CurrentDirect.y < 0 && CurrentDirect.x > 0.25f && this.dir == DirectDrag.Down_Right)
            {
                transform.Translate(ValueMove * Time.deltaTime, -ValueMove * Time.deltaTime, 0);
                ShowLine();
            }

        }
        // Cleared whether or not the object moved, letting the next OnMouseDrag frame start a new
        // sample.
        IsCheckDirectionTouch = false;
    }

    private void ShowLine()
    {
        // Reveals one line piece per eight accepted moves: indexLine 0-7 shows LineTmp[0], 8-15
        // shows LineTmp[1], and so on. Past the array's end nothing more is shown, but the counter
        // keeps rising.
        if((indexLine/8) < LineTmp.Length)
        {
            LineTmp[indexLine/ 8].SetActive(true);
        }
        indexLine++;
    }

    //Audio
    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        // The Maykhau animator is held at state 1 while pressed; OnMouseUp sets it back to 0.
        Maykhau.GetComponent<Animator>().SetInteger("state", 1);
        // The help object is hidden while pressed and shown again on release unless the sequence
        // has finished.
        HelpCurrent.SetActive(false);

        PlayAudioEffLoop(audioMaykhau);
    }
    void OnMouseUp()
    {
        Maykhau.GetComponent<Animator>().SetInteger("state", 0);
        if (!IsDoneAction)
        {
            HelpCurrent.SetActive(true);
        }
        GetComponent<AudioSource>().Stop();
    }
    private void PlayAudioEffLoop(AudioClip a)
    {
        // Sound plays only when the saved IsSound preference is 0, which is also what GetInt
        // returns when the key was never saved.
        if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            if (a != null)
            {
                GetComponent<AudioSource>().clip = a;
                GetComponent<AudioSource>().volume = 1;
                // Looping keeps the clip playing until OnMouseUp stops the AudioSource.
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// Count of accepted moves in the current stage; ShowLine divides it by 8.
    /// </summary>
    int indexLine = 0;
    /// <summary>
    /// Set once the final stage ends; keeps OnMouseUp from re-showing help.
    /// </summary>
    bool IsDoneAction = false;
}
