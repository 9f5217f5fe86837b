/*
 * Runs the dialog for choosing a yellow, red or blue thread, then the animations that follow the
 * choice. Each choice handler pops in that colour's needle over a dark backdrop and starts two
 * coroutines: one moves the matching thread into place, the other shows help text after two
 * seconds. It also passes the colour index to the line-board controller and closes the dialog,
 * which blocks the dialog from being shown again. CallShowKimkhauTrenmay then shrinks a sprite
 * into place, hides the backdrop and finally enables VaiDrag. Every sound goes through
 * PlayAudioEff, so the sound setting applies to all of them.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class ControlChonKimkhau : MonoBehaviour {
    public GameObject GuiChonKimkhau;//대화상자 

    public GameObject KimVang;
    public GameObject KimDo;
    public GameObject KimXanh;

    public GameObject ChiVang;
    public GameObject ChiDo;
    public GameObject ChiXanh;

    public GameObject HelpKimVang;//도움말
    public GameObject HelpKimDo; 
    public GameObject HelpKimXanh;

    public AudioClip audioScaleOut;//음성
    public AudioClip audioScaleIn;
    public AudioClip audiomove;

    
    public GameObject KimkhauTrenmay_KimVang;
    public GameObject KimkhauTrenmay_KimDo;
    public GameObject KimkhauTrenmay_KimXanh;

    public GameObject BlackBG;
    public LineColor LineColorControl;
    public GameObject VaiDrag;

    /// <summary>
    /// Cleared once a colour is chosen; nothing in this class sets it back to true, so the dialog
    /// can be picked only once.
    /// </summary>
    private bool IsEnableSelect = true;
	void Start () {
      
	
	}
	

	void Update () {
	}


    private void ShowGuiChonKimkhau()//대화상자 보여주기
    {
        if (IsEnableSelect)
        {
            // Stops every running HOTween tween, not only this dialog's, so a half-finished close
            // animation cannot fight the opening one.
            HOTween.Kill();
            PlayAudioEff(audioScaleOut);

            GuiChonKimkhau.transform.localScale = new Vector3(0f, 1f, 1f);//가로 크기 0
            GuiChonKimkhau.SetActive(true);//활성화

            TweenParms tweenParms = new TweenParms();
            tweenParms.Ease(EaseType.EaseOutBounce);
            tweenParms.Prop("localScale", new Vector3(1f, 1f, 1f));
            HOTween.To(GuiChonKimkhau.transform, 1f, tweenParms);//대화창 보여주기 끝
        }
    }
    
    private void CloseGuiChonKimKhau()//대화상자 사라지기
    {
        PlayAudioEff(audioScaleIn);
        IsEnableSelect = false;
        TweenParms tweenParms = new TweenParms();
        tweenParms.Ease(EaseType.EaseOutBounce);
        tweenParms.Prop("localScale", new Vector3(0f, 1f, 1f));
        HOTween.To(GuiChonKimkhau.transform, 0.5f, tweenParms);

    }
     
    void ShowKimEff(GameObject KimTmp)//실 이펙 보여주기
    {
        BlackBG.SetActive(true);//검은배경도 보이기

        PlayAudioEff(audioScaleOut);
        KimTmp.transform.localScale = new Vector3(0f, 0f, 0f);
        KimTmp.SetActive(true);
        TweenParms tweenParms = new TweenParms();
        tweenParms.Ease(EaseType.Linear);
        tweenParms.Prop("localScale", new Vector3(1f, 1f, 1f));
        HOTween.To(KimTmp.transform, 1f, tweenParms);
    }
    /// <summary>
    /// Runs over two seconds: the thread appears, moves after one second, and ActiveToPlay is
    /// triggered one second later, the same moment ShowHelpKim reveals its help.
    /// </summary>
    private IEnumerator ShowChi(GameObject ChiTmp)//실 움직이기
    {
        PlayAudioEff(audiomove);
        ChiTmp.SetActive(true);
        yield return new WaitForSeconds(1f);
        ChiTmp.GetComponent<TweenManager>().MoveToNewPosition(false);//열의 오브젝트맞게 움직이기
        yield return new WaitForSeconds(1f);
        ChiTmp.GetComponent<ActiveToPlay>().Active();
    }
    private IEnumerator ShowHelpKim(GameObject HelpTmp)//도움말
    {
        yield return new WaitForSeconds(2f);
        HelpTmp.SetActive(true);//활성화
    }
    private void ChooseKimVang()//황색실보여주기
    {
        ShowKimEff(KimVang);//실 이펙트 보여주기
        StartCoroutine(ShowChi(ChiVang));//실을 움직이기 연출
        StartCoroutine(ShowHelpKim(HelpKimVang));//황색실에 대한 도움말 보여주기
        LineColorControl.SetColor(0);
        //줄의 색 설정 색 0 - 황색 , 1 - 붉은색, 2 - 푸른색 
        //LineColorControl은 줄판의 컨트롤러

        CloseGuiChonKimKhau();
    }

    private void ChooseKimDo()//붉은색실보여주기
    {
        ShowKimEff(KimDo);
        StartCoroutine(ShowChi(ChiDo));
        StartCoroutine(ShowHelpKim(HelpKimDo));
        LineColorControl.SetColor(1);
        CloseGuiChonKimKhau();


    }
    private void ChooseKimXanh()//푸른색실보여주기
    {
        ShowKimEff(KimXanh);
        StartCoroutine(ShowChi(ChiXanh));
        StartCoroutine(ShowHelpKim(HelpKimXanh));
        LineColorControl.SetColor(2);
        CloseGuiChonKimKhau();
    }

    
    public void CallShowKimkhauTrenmay(GameObject KimTmp)//실화면사라지기
    {
        StartCoroutine(ShowKimkhauTrenmay(KimTmp));
    }
    /// <summary>
    /// Starts at scale 2 and bounces down to 1 over two seconds; the two-second wait covers that
    /// tween, and VaiDrag is enabled 2.5 seconds after the call.
    /// </summary>
    private IEnumerator ShowKimkhauTrenmay(GameObject KimTmp)//실 화면사라기
    {
        PlayAudioEff(audioScaleIn);
        KimTmp.GetComponent<SpriteRenderer>().sortingOrder = 2;//인식순서설정
        KimTmp.transform.localScale = new Vector3(2f, 2f, 2f);
        KimTmp.SetActive(true);
        
        TweenParms p = new TweenParms();
        p.Ease(EaseType.EaseOutBounce);
        p.Prop("localScale", new Vector3(1f, 1f, 1f));
        HOTween.To(KimTmp.transform, 2f, p);

        BlackBG.SetActive(false);//배경 어둠을 끄기

        yield return new WaitForSeconds(2f);
        KimTmp.GetComponent<SpriteRenderer>().sortingOrder = 2;



        yield return new WaitForSeconds(0.5f);
        
        PlayAudioEff(audiomove);
        VaiDrag.SetActive(true);//vaiDrag 활성화

    }
    private void PlayAudioEff(AudioClip a)//효과음
    {
        // GetInt returns 0 for a missing key, so sound plays unless "IsSound" has been saved as a
        // non-zero value.
        if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            if (a != null)
            {
                // Needs an AudioSource on this object; each new clip replaces the one playing.
                GetComponent<AudioSource>().clip = a;
                GetComponent<AudioSource>().volume = 1f;
                GetComponent<AudioSource>().loop = false;
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
