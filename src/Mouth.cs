/*
 * Drives the mouth Animator's integer "state" from a named mood, and the Inspector sets the
 * integer used for each mood. Start applies the initial mstate, and ChangeState can switch mood
 * later.
 */
using UnityEngine;

public class Mouth : MonoBehaviour {
	
	// The current state of the mouth.
	public MyState mstate = MyState._Buon;
	private Animator ani;
    public int stateVuive;
    public int stateBuon;
    public int stateCuoi;
    public int stateNoichuyen;
    public int stateAnuong;
	// Use this for initialization
	void Start () {
		// ani is assigned only here, so ChangeState can run only after Start has.
		ani=GetComponent<Animator>();
		ChangeState(mstate);
	}
	
	// Update is called once per frame
	void Update () {
	}
    public enum MyState{
		_Vuive,
		_Buon,
		_Cuoi,
        _Noichuyen,
        _Anuong
	}
	public void ChangeState(MyState m)
	{
		switch(m)
		{
		case MyState._Vuive:
			Vuive();
			break;
		case MyState._Buon:
			Buon();
			break;
        case MyState._Cuoi:
            Cuoi();
            break;
        case MyState._Noichuyen:
            Noichuyen();
            break;
        case MyState._Anuong:
            AnUong();
            break;
		}
	}
	
	void Vuive(){
        ani.SetInteger("state", stateVuive);
    }
	void Cuoi(){
		ani.SetInteger("state",stateCuoi);
	}
	void Buon(){
        ani.SetInteger("state",stateBuon);
    }
    void Noichuyen()
    {
        ani.SetInteger("state", stateNoichuyen);
    }
    void AnUong()
    {
        ani.SetInteger("state", stateAnuong);
    }
	
}
