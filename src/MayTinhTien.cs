/*
 * Counts calls to Dem from NhanTien and NhanTienXuVang, which reach this instance through the
 * static tinh set in Start. The fifth call schedules DongMay one second later. DongMay starts the
 * Animator, and TraPhieu stops it after 0.5 s, pops Phieu in and shows the bo entry for
 * DataSetting.IdDressValue. After another 0.5 s it enables Phieu's dragging and khack's collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MayTinhTien : MonoBehaviour {

	public GameObject mayDong;
	public GameObject Phieu;
	public GameObject effect;
	public GameObject khack;
	public Text showMoney;
	int dem;
	int randomMoney;
	int idBo;
	public GameObject[] bo;
	public static MayTinhTien tinh;

	// Use this for initialization
	void Start () {
		tinh = this;
		idBo = DataSetting.IdDressValue - 1;
		showMoney.gameObject.SetActive(true);
		// The integer Range excludes its maximum, so the shown price is 10 to 34.
		randomMoney = Random.Range(10,35);
		showMoney.text = randomMoney + "$";
	}//end

	void DongMay(){      //==================dong may tinh tien==============
		mayDong.SetActive(false);
		gameObject.GetComponent<Animator>().enabled = true;
		StartCoroutine(TraPhieu());
	}
	IEnumerator TraPhieu(){
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<Animator>().enabled = false;
		iTween.ScaleTo(Phieu.gameObject,iTween.Hash("scale",new Vector3(1,1,0),"time",0.3f,"easetype",iTween.EaseType.easeOutBounce));
		ShowBo(idBo);
		ConTrollerSound.sound.CallSoundGame(5);
		yield return new WaitForSeconds(0.5f);
		Instantiate(effect,transform.position,Quaternion.identity);
		Phieu.GetComponent<Collider2D>().enabled = true;
		Phieu.GetComponent<KeoVatThanhToan>().enabled = true;
		khack.GetComponent<Collider2D> ().enabled = true;
	}

	public void Dem(){
		dem++;
		// The test is equality, not >=, so only the fifth call triggers DongMay; later calls just
		// keep counting.
		if(dem==5){
			ConTrollerSound.sound.CallSoundThoMayCuoi();
			Invoke ("DongMay", 1);
		}
	}

	public void ShowBo(int id){
		for(int i=0;i<bo.Length;i++){
			if(i == id){
				bo[id].SetActive(true);
			}else{
				bo[i].SetActive(false);
			}
		}
	}

}//end class
