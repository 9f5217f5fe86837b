/*
 * Runs the queue of customers at the counter and keeps which of the six buyer slots is filled in
 * static DataSetting flags, so the state carries across scene loads. When IsSelect2 is false, Show
 * fills the slots one by one after random delays. Otherwise, the flags are replayed onto the scene
 * objects. After a finished money screen, the served buyer (DataSetting.IdBuyer) is swapped for a
 * walking-out copy, the door animates, and CreatBuyerNew fills a free slot. Slots 1 and 5_1 are
 * treated as alternatives, as are 2 and 5_2.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using UnityEngine.UI;

public class ShowBuyer : MonoBehaviour {

	/// <summary>
	/// Selects the Start path: false runs the timed arrival sequence, true rebuilds the queue from
	/// the DataSetting flags.
	/// </summary>
	public bool IsSelect2;


	//buyer và chữ quán nghĩ
	public GameObject Buyer1;
	public GameObject Buyer2;
	public GameObject Buyer3;
	public GameObject Buyer4;
	public GameObject Buyer5_1;
	public GameObject Buyer5_2;
	public GameObject ChuquanThink;

	//buyer và chữ quán done
	public GameObject BuyerDone1;
	public GameObject BuyerDone2;
	public GameObject BuyerDone3;
	public GameObject BuyerDone4;
	public GameObject BuyerDone5;

	//buyer và chữ quán new
	public GameObject BuyerNew1;
	public GameObject BuyerNew2;
	public GameObject BuyerNew3;
	public GameObject BuyerNew4;
	public GameObject BuyerNew5_1;
	public GameObject BuyerNew5_2;

	//Cửa
	public GameObject Door;
	public AudioClip audio_dooropen;
	public AudioClip audio_doorclose;






	/// <summary>
	/// Inspector mirrors of the DataSetting flags, copied every frame in Update; edits made to them
	/// are overwritten on the next frame.
	/// </summary>
	public bool Buyer1Show;
	public bool Buyer2Show;
	public bool Buyer3Show;
	public bool Buyer4Show;
	public bool Buyer5_1Show;
	public bool Buyer5_2Show;


	void Start()
	{
		if(!IsSelect2)
		{
			StartCoroutine (Show ());
		}
		else
		{
			ShowBuyerStand();

			// ShowBuyerStand runs first so that the served buyer is visible before ShowBuyerDone
			// hides it and clears its flag.
			if(DataSetting.IsFinishScreenMoney)
			{
				ShowBuyerDone();
			}
		}
	}

	/// <summary>
	/// Only one branch runs. Slots 1 and 2 also need their flag still set, while 3 and 4 do not.
	/// For 5, slot 5_1 is tried before 5_2, and both leave through BuyerDone5. If nothing matches,
	/// no buyer leaves and no replacement appears, because CreatBuyerNew is only reached through
	/// CreatBuyerDone.
	/// </summary>
	void ShowBuyerDone()
	{
		// Cleared before anything else so the departure runs once for each finished money screen.
		DataSetting.IsFinishScreenMoney=false;

		if(DataSetting.IdBuyer == 1 && DataSetting.IsBuyer1Show)
		{
			Buyer1.SetActive(false);
			DataSetting.IsBuyer1Show=false;
			StartCoroutine(CreatBuyerDone(BuyerDone1));
		}
		else if(DataSetting.IdBuyer == 2 && DataSetting.IsBuyer2Show)
		{
			Buyer2.SetActive(false);
			DataSetting.IsBuyer2Show=false;
			StartCoroutine(CreatBuyerDone(BuyerDone2));
		}
		else if(DataSetting.IdBuyer == 3)
		{
			Buyer3.SetActive(false);
			DataSetting.IsBuyer3Show=false;
			StartCoroutine(CreatBuyerDone(BuyerDone3));
		}
		else if(DataSetting.IdBuyer == 4)
		{
			Buyer4.SetActive(false);
			DataSetting.IsBuyer4Show=false;
			StartCoroutine(CreatBuyerDone(BuyerDone4));
		}
		else if(DataSetting.IdBuyer == 5)
		{
			if(DataSetting.IsBuyer5_1Show)
			{
				Buyer5_1.SetActive(false);
				DataSetting.IsBuyer5_1Show=false;
				StartCoroutine(CreatBuyerDone(BuyerDone5));
			}
			else if(DataSetting.IsBuyer5_2Show)
			{
				Buyer5_2.SetActive(false);
				DataSetting.IsBuyer5_2Show=false;
				StartCoroutine(CreatBuyerDone(BuyerDone5));
			}
		}



	}

	GameObject gBuyerDoneClone;
	GameObject BuyerDoneTmp;

	/// <summary>
	/// Timeline from the call: the clone slides 4 units right over 5 seconds. At 2 s the door
	/// animator state becomes 1 with the open clip, and at 4 s it becomes 2 with the close clip. At
	/// 6 s the clone is destroyed and a replacement is chosen. Only the clone is activated; the
	/// passed object is left as it was.
	/// </summary>
	IEnumerator CreatBuyerDone(GameObject buyerPrefab)
	{
		BuyerDoneTmp=buyerPrefab;
		gBuyerDoneClone =  Instantiate (buyerPrefab, buyerPrefab.transform.position, buyerPrefab.transform.rotation) as GameObject;
		gBuyerDoneClone.SetActive (true);
		TweenParms p = new TweenParms();
		p.Ease(EaseType.Linear);
		p.Prop("position", gBuyerDoneClone.transform.position + new Vector3(4,0,0));
		HOTween.To(gBuyerDoneClone.transform,5,p);

		yield return new WaitForSeconds(2);
		PlayAudioEff(audio_dooropen);
		Door.GetComponent<Animator>().SetInteger("state",1);

		yield return new WaitForSeconds(2);
		PlayAudioEff(audio_doorclose);
		Door.GetComponent<Animator>().SetInteger("state",2);

		yield return new WaitForSeconds(2);
		Destroy (gBuyerDoneClone);
		CreatBuyerNew();

	}

	/// <summary>
	/// Takes the first free slot from a priority list that depends on IdBuyer, activates its
	/// BuyerNew object and sets its flag. Example: buyer 1 left, slot 4 is taken and slot 3 is
	/// free, so BuyerNew3 appears and IsBuyer3Show becomes true. The slot just vacated is never in
	/// its own list, and if every listed slot is taken, nothing is added.
	/// </summary>
	void CreatBuyerNew()
	{
		if(DataSetting.IdBuyer == 1)
		{
			if(!DataSetting.IsBuyer4Show)
			{
				BuyerNew4.SetActive(true);
				DataSetting.IsBuyer4Show=true;


			}

			else if(!DataSetting.IsBuyer3Show)
			{
				BuyerNew3.SetActive(true);
				DataSetting.IsBuyer3Show=true;
			}
			else if(!DataSetting.IsBuyer2Show &&  !DataSetting.IsBuyer5_2Show)
			{
				BuyerNew2.SetActive(true);
				DataSetting.IsBuyer2Show=true;
			}
		}

		if(DataSetting.IdBuyer == 2)
		{

			if(!DataSetting.IsBuyer4Show)
			{
				BuyerNew4.SetActive(true);
				DataSetting.IsBuyer4Show=true;


			}

			else if(!DataSetting.IsBuyer3Show)
			{
				BuyerNew3.SetActive(true);
				DataSetting.IsBuyer3Show=true;
			}
			else if(!DataSetting.IsBuyer1Show && !DataSetting.IsBuyer5_1Show)
			{
				BuyerNew1.SetActive(true);
				DataSetting.IsBuyer1Show=true;
			}
		}

		if(DataSetting.IdBuyer == 3)
		{


			if(!DataSetting.IsBuyer4Show)
			{
				BuyerNew4.SetActive(true);
				DataSetting.IsBuyer4Show=true;


			}
			else if(!DataSetting.IsBuyer2Show && !DataSetting.IsBuyer5_2Show)
			{
				BuyerNew2.SetActive(true);
				DataSetting.IsBuyer2Show=true;
			}
			else if(!DataSetting.IsBuyer5_2Show && !DataSetting.IsBuyer2Show)
			{
				BuyerNew5_2.SetActive(true);
				DataSetting.IsBuyer5_2Show=true;
			}

			else if(!DataSetting.IsBuyer1Show &&!DataSetting.IsBuyer5_1Show)
			{
				BuyerNew1.SetActive(true);
				DataSetting.IsBuyer1Show=true;
			}
			else if(!DataSetting.IsBuyer5_1Show&&!DataSetting.IsBuyer1Show)
			{
				BuyerNew5_1.SetActive(true);
				DataSetting.IsBuyer5_1Show=true;
			}
		}

		if(DataSetting.IdBuyer == 4)
		{
			if(!DataSetting.IsBuyer3Show)
			{
				BuyerNew3.SetActive(true);
				DataSetting.IsBuyer3Show=true;
			}
			else if(!DataSetting.IsBuyer2Show && !DataSetting.IsBuyer5_2Show)
			{
				BuyerNew2.SetActive(true);
				DataSetting.IsBuyer2Show=true;
			}
			else if(!DataSetting.IsBuyer5_2Show && !DataSetting.IsBuyer2Show)
			{
				BuyerNew5_2.SetActive(true);
				DataSetting.IsBuyer5_2Show=true;
			}
			else if(!DataSetting.IsBuyer1Show && !DataSetting.IsBuyer5_1Show)
			{
				BuyerNew1.SetActive(true);
				DataSetting.IsBuyer1Show=true;
			}
			else if(!DataSetting.IsBuyer5_1Show && !DataSetting.IsBuyer1Show)
			{
				BuyerNew5_1.SetActive(true);
				DataSetting.IsBuyer5_1Show=true;
			}
		}
		if(DataSetting.IdBuyer == 5)
		{
			if(!DataSetting.IsBuyer4Show)
			{
				BuyerNew4.SetActive(true);
				DataSetting.IsBuyer4Show=true;
			}
			else if(!DataSetting.IsBuyer3Show)
			{
				BuyerNew3.SetActive(true);
				DataSetting.IsBuyer3Show=true;

			}
		}




	}
	/// <summary>
	/// Plays only while the IsSound preference is 0, which is also what GetInt returns for a key
	/// never saved. Each call replaces the clip on this object's AudioSource, so an unfinished
	/// sound is cut off.
	/// </summary>
	void PlayAudioEff(AudioClip a)
	{
		if(PlayerPrefs.GetInt("IsSound")==0)
		{
			if(a!=null)
			{
				GetComponent<AudioSource>().clip=a;
				GetComponent<AudioSource>().loop=false;
				GetComponent<AudioSource>().Play();
			}
		}

	}
	/// <summary>
	/// Shows ChuquanThink and sets each Buyer object active exactly when its DataSetting flag is
	/// true, hiding the rest.
	/// </summary>
	void ShowBuyerStand()
	{
		ChuquanThink.SetActive(true);
		if(DataSetting.IsBuyer5_1Show)
		{
			Buyer5_1.SetActive(true);
		}else{
			Buyer5_1.SetActive(false);
		}
		if(DataSetting.IsBuyer5_2Show)
		{
			Buyer5_2.SetActive(true);
		}else{
			Buyer5_2.SetActive(false);
		}

		if(DataSetting.IsBuyer1Show)
		{
			Buyer1.SetActive(true);
		}else{
			Buyer1.SetActive(false);
		}
		if(DataSetting.IsBuyer2Show)
		{
			Buyer2.SetActive(true);
		}else{
			Buyer2.SetActive(false);
		}
		if(DataSetting.IsBuyer3Show)
		{
			Buyer3.SetActive(true);
		}else{
			Buyer3.SetActive(false);
		}
		if(DataSetting.IsBuyer4Show)
		{
			Buyer4.SetActive(true);
		}else{
			Buyer4.SetActive(false);
		}
	}


	void Update()
	{
		Buyer1Show= DataSetting.IsBuyer1Show;
		Buyer2Show= DataSetting.IsBuyer2Show;
		Buyer3Show= DataSetting.IsBuyer3Show;
		Buyer4Show= DataSetting.IsBuyer4Show;
		Buyer5_1Show= DataSetting.IsBuyer5_1Show;
		Buyer5_2Show= DataSetting.IsBuyer5_2Show;

	}
	/// <summary>
	/// Integer Random.Range excludes the upper bound, so the first buyer arrives after 3 or 4
	/// seconds and each later one 7 to 9 seconds after the previous. Slot one gets buyer 1 when
	/// Range(0,3) is 0 (1 in 3), otherwise 5_1. Slot two uses the same odds between 2 and 5_2, but
	/// buyer 2 is forced when 5_1 is showing, so the two 5 variants never appear together. Slots 3
	/// and 4 always follow.
	/// </summary>
	IEnumerator Show()
	{
		yield return new WaitForSeconds(Random.Range(3,5));
		if(Random.Range(0,3) == 0)
		{
			Buyer1.SetActive(true);
			DataSetting.IsBuyer1Show=true;
			DataSetting.IsBuyer5_1Show=false;
		}
		else
		{
			Buyer5_1.SetActive(true);
			DataSetting.IsBuyer1Show=false;
			DataSetting.IsBuyer5_1Show=true;
		}
		ChuquanThink.SetActive(true);

		yield return new WaitForSeconds(Random.Range(7,10));
		
		if(!Buyer5_1.activeInHierarchy)
		{
			if(Random.Range(0,3) == 0)
			{
				Buyer2.SetActive(true);
				DataSetting.IsBuyer2Show=true;
				DataSetting.IsBuyer5_2Show=false;
			}
			else
			{
				Buyer5_2.SetActive(true);
				DataSetting.IsBuyer2Show=false;
				DataSetting.IsBuyer5_2Show=true;
			}
		}
		else
		{
			Buyer2.SetActive(true);
			DataSetting.IsBuyer2Show=true;
			DataSetting.IsBuyer5_2Show=false;
		}
		yield return new WaitForSeconds(Random.Range(7,10));
		
		Buyer3.SetActive(true);
		DataSetting.IsBuyer3Show=true;
		
		yield return new WaitForSeconds(Random.Range(7,10));
		
		Buyer4.SetActive(true);
		DataSetting.IsBuyer4Show=true;
	}
}
