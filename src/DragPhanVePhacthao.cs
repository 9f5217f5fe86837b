using UnityEngine;

public class DragPhanVePhacthao : MonoBehaviour {
    public Collider2D Target;//phan target 받기 
    public GameObject Phan;
	void Start () {
	}
	
	void Update () {
	
	}
   
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the assigned Target collider counts; other triggers are ignored.
        if (other.Equals(Target))//지정된 타갯 부딪혔을 때
        {
            GetComponent<DrapItem>().StopMove(true);//움직이는 효과 중지
            GetComponent<DrapItem>().SetPosDefault_MoveEff();//움직이면서 사리젖
            Phan.SetActive(true);//정해진 판 활성화
        }
    }
}
