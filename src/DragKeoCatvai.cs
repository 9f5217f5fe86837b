/*
 * Handles dragging the scissors over the cloth: pressing enables the cut box, and on release its
 * CatVai flags decide the outcome. If neither the cut nor the step is done, the cloth is rolled
 * back. If the cut is done, Finish shows the next button, spawns a particle effect and destroys
 * this object. If only the step is done, nothing happens.
 */
using UnityEngine;

public class DragKeoCatvai : MonoBehaviour {
    public GameObject BoxCut;
    public GameObject ParticleEffDone;
    public GuiControl Control;
   
	void Start () {
        if (GameObject.Find("SoundDone") != null) {
            GameObject.Find("SoundDone").GetComponent<SoundEffect>().PlayAudioFinishAction();
        }
	}
	
	void Update () {
	}
    void OnMouseDown()//마우스가 누르는 동안
    {
        // A time scale of zero means the game is paused, so the press is ignored.
        if (Time.timeScale == 0f)//게임 일시정지
        {
            return;
        }
        BoxCut.SetActive(true);//cut 활성화
        BoxCut.GetComponent<CatVai>().CloseHelp();//도움말 끄기
    }
    void OnMouseUp()//마우스가 멈추는 동안
    {
        
        //cut 비활성화 
        BoxCut.SetActive(false);
        // The flags are read after BoxCut is deactivated; GetComponent still finds components on
        // inactive objects.
        bool IsDoneCutVai = BoxCut.GetComponent<CatVai>().IsDoneCutVai;
        bool IsDoneStep = BoxCut.GetComponent<CatVai>().IsDoneStep;

        if (IsDoneCutVai == false && IsDoneStep == false)
        {
            CallRollBack();
            //CkeckVai에게 원래 위치로 돌리기 명령
        }
        else if (IsDoneCutVai == true)
        {
            Finish();
        }
    }

    public void Finish()
    {
        Control.ShowBtNext();//다음버튼 보이기
        // The copy is placed at the template's own position, and the template itself stays as it
        // was.
        GameObject eff = Instantiate(ParticleEffDone, ParticleEffDone.transform.position, Quaternion.identity) as GameObject;

        eff.SetActive(true);
        GetComponent<DrapItem>().StopMove(true);
        Destroy(this.gameObject);//끝
    }
    void CallRollBack()
    {
        BoxCut.GetComponent<CatVai>().RollBack();//Catvai에게 원래위치(되돌아갈 위치)로 이동 명령
    }
}
