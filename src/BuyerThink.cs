/*
 * Runs a buyer's icon popup: on Awake it draws six distinct dress indices, builds the icon pool
 * from them and passes the same indices to the PopupSelectDress component. From Start it loops
 * forever, popping Root in with a random icon, holding it, shrinking it away and showing it again.
 * Show and Close call each other, so every outside call to Show adds one more running cycle.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
public class BuyerThink : MonoBehaviour {
		public GameObject Root;

		public SpriteRenderer renderIcon;
		public Sprite[]  spriteIcon;
		public Sprite[]  spriteIconRandom;
		/// <summary>
		/// Next free slot in listRd; Init fills slots 0 to 5 in order.
		/// </summary>
		int indexTmp = 0;

		public GameObject PopupSelectDress;
		public GameObject[] PopupSelectDressOther;
		public int[] listRd = new int[6]{-1,-1,-1,-1,-1,-1};

		void Awake()
		{
			Init ();
		}

		void  Init() {
				// Recurses once per draw, rejected duplicates included; with 12 values and at most
				// 5 taken, each draw succeeds with probability at least 7/12.
				if (indexTmp < 6) {
						int a = Random.Range (0, 12);
						// listRd starts as -1, a value no dress has, so every dress 0 to 11 can
						// be drawn.
						if (CheckNotExistValue (a) == true) {
								listRd [indexTmp] = a;
								indexTmp++;
								Init ();
						} else {
								Init ();
						}
				} else {
			// spriteIconRandom may have at most 6 entries and spriteIcon needs at least 12, since
			// listRd holds indices 0 to 11.
			for(int i=0; i < spriteIconRandom.Length; i++){
					spriteIconRandom[i] = spriteIcon[listRd[i]];
				}
			PopupSelectDress.GetComponent<PopupSelectDress>().Load(listRd);
				}
		}
		bool CheckNotExistValue(int v)
		{
				for (int i = 0; i < listRd.Length; i++) {
						if (listRd [i] == v)
						return false;
				}
				return true;
		}


		void Start()
		{
				Show ();
		}

	// Update is called once per frame
		void Update () {
	
		}
		public void Show()
		{
				RandomIcon();
				Root.transform.localScale = Vector3.zero;
				Root.gameObject.SetActive (true);
				var tParms = new TweenParms();
				tParms.Ease(EaseType.EaseOutBounce);

				tParms.Prop("localScale",  new Vector3(1,1,1));

				HOTween.To(Root.transform, 1f, tParms);
				StartCoroutine (Close ());
		}
		IEnumerator Close()
		{
				// Int Random.Range, so Root stays up 6 to 9 whole seconds and stays hidden 2 or 3
				// seconds below.
				yield return new WaitForSeconds (Random.Range (6, 10));
				var tParms = new TweenParms();
				tParms.Ease(EaseType.EaseOutBounce);
				
				tParms.Prop("localScale",  new Vector3(0,0,0));
				
				HOTween.To(Root.transform, 0.5f, tParms);
				yield return new WaitForSeconds (0.5f);
				Root.gameObject.SetActive (false);
				yield return new WaitForSeconds (Random.Range (2, 4));
				Show ();
		}

		void  RandomIcon() {
						renderIcon.sprite = spriteIconRandom [Random.Range (0, spriteIconRandom.Length)];
				}

		/// <summary>
		/// The LoadSelectDressForBuyer methods are private and not called here, so they run by name
		/// through Unity messaging such as the SendMessage in TweenPress; each records its buyer
		/// number in DataSetting.IdBuyer, opens this popup if set, and hides every other popup, all
		/// of which must be non-null.
		/// </summary>
		void  LoadSelectDressForBuyer1() {
		DataSetting.IdBuyer = 1;
		if(this.PopupSelectDress != null)
		this.PopupSelectDress.SetActive(true);
		for(int i=0; i < PopupSelectDressOther.Length ; i++)
		{
			PopupSelectDressOther[i].SetActive(false);
		}
				}
		void  LoadSelectDressForBuyer2() {
		DataSetting.IdBuyer = 2;
		if(this.PopupSelectDress != null)
			this.PopupSelectDress.SetActive(true);
		for(int i=0; i < PopupSelectDressOther.Length ; i++)
		{
			PopupSelectDressOther[i].SetActive(false);
		}
		}
		void LoadSelectDressForBuyer3 () {
		DataSetting.IdBuyer = 3;
		if(this.PopupSelectDress != null)
			this.PopupSelectDress.SetActive(true);
		for(int i=0; i < PopupSelectDressOther.Length ; i++)
		{
			PopupSelectDressOther[i].SetActive(false);
		}
		}
		void LoadSelectDressForBuyer4 () {
		DataSetting.IdBuyer = 4;
		if(this.PopupSelectDress != null)
			this.PopupSelectDress.SetActive(true);
		for(int i=0; i < PopupSelectDressOther.Length ; i++)
		{
			PopupSelectDressOther[i].SetActive(false);
		}
		}
		void LoadSelectDressForBuyer5 () {
		DataSetting.IdBuyer = 5;
		if(this.PopupSelectDress != null)
			this.PopupSelectDress.SetActive(true);
		for(int i=0; i < PopupSelectDressOther.Length ; i++)
		{
			PopupSelectDressOther[i].SetActive(false);
		}
		}
}
