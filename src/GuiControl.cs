/*
 * Sequences two steps. Start activates PhanActive. Call_KeoActive runs ActiveKeo four seconds
 * later, which shows the guide and note-point groups and activates KeoActive. ShowBtNext reveals
 * the next button.
 */
using UnityEngine;

public class GuiControl : MonoBehaviour
{
    public ActiveToPlay PhanActive;
    public ActiveToPlay KeoActive;
    public GameObject GrDuongchicat;
    public GameObject GrPointNote;
    public GameObject BtNext;

    // Use this for initialization
    void Start()
    {
       
        Call_PhanActive();
        
    }

    void Call_PhanActive()
    {
        PhanActive.Active();
    }

    public void Call_KeoActive()
    {
        Invoke("ActiveKeo", 4);
    }

    void ActiveKeo()
    {
        GrDuongchicat.SetActive(true);
        GrPointNote.SetActive(true);

        KeoActive.Active();
    }

    public void ShowBtNext()
    {
        BtNext.SetActive(true);
    }
}
