/*
 * Shows a set of dress choices as sprites and, when one is pressed, records the chosen dress and
 * switches to a loading scene. Load must run first: it stores the index list and sets each
 * renderer's sprite from allimg. Each PressIcon method reads its slot of that list and stores it
 * one-based in DataSetting.IdDressValue.
 */
using UnityEngine;

public class PopupSelectDress : MonoBehaviour {


	public Sprite[] allimg;
	public SpriteRenderer[] renderIcons;

	public int[] listIndex=new int[6];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Load(int[] listIndexTmp)
	{
		// Keeps the caller's array; it needs at least renderIcons.Length entries, each a valid
		// allimg index.
		listIndex=listIndexTmp;
		for (int i=0;i<renderIcons.Length;i++)
		{
			renderIcons[i].sprite=allimg[listIndex[i]];
		}


	}
	void Close()
	{
		gameObject.SetActive(false);
	}

	void PressIcon1()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		// One-based, so index 0 is stored as 1.
		DataSetting.IdDressValue=listIndex[0]+1;
		
		// Set before the level change so the destination is in place when Loading starts.
		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
	void PressIcon2()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		DataSetting.IdDressValue=listIndex[1]+1;

		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
	void PressIcon3()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		DataSetting.IdDressValue=listIndex[2]+1;
		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
	void PressIcon4()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		DataSetting.IdDressValue=listIndex[3]+1;
		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
	void PressIcon5()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		DataSetting.IdDressValue=listIndex[4]+1;
		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
	void PressIcon6()
	{
		print ("Buyer Id "+DataSetting.IdBuyer);
		DataSetting.IdDressValue=listIndex[5]+1;
		Loading.NextScreen="CatDo";
		Application.LoadLevel("Loading");
	}
}
