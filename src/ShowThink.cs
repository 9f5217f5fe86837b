/*
 * Loops a thought bubble. Show picks a random icon, bounces Root up from zero scale over one
 * second and starts Close. Close waits 7 to 9 seconds, shrinks Root in half a second, hides it,
 * waits 3 or 4 more seconds and calls Show again, so the cycle repeats while the object lives.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;



public class ShowThink : MonoBehaviour {

	public GameObject Root;
	public SpriteRenderer renderIcon;
	public Sprite[] spriteIcon;
	public GameObject GrDressup;
	public GameObject GrSelect;
	private GameObject amthanhnen;

	//camera Position
	public Transform Campos;


	// Use this for initialization
	void Start () {
		Show ();

	}
	

	void Update () {
	
	}
	void Show()
	{
		RandomIcon ();
		//an chữ nghĩ
		Root.transform.localScale = Vector3.zero;
		Root.gameObject.SetActive (true);

		TweenParms p = new TweenParms();

		p.Ease(EaseType.EaseOutBounce);
		p.Prop("localScale", new Vector3(1,1,1));

		HOTween.To(Root.transform,1,p);

		StartCoroutine (Close ());

	}

	IEnumerator Close()
	{		
		yield return new WaitForSeconds (Random.Range (7, 10));

        TweenParms p = new TweenParms();
        p.Ease(EaseType.EaseOutBounce);
        p.Prop("localScale", new Vector3(0, 0, 0));

        HOTween.To(Root.transform, 0.5f, p);

        yield return new WaitForSeconds (0.5f);
				Root.gameObject.SetActive (false);

				yield return new WaitForSeconds (Random.Range (3, 5));
				Show ();
		
	}

	void RandomIcon()
	{
		// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
		// picked.
		renderIcon.sprite = spriteIcon [Random.Range (0, spriteIcon.Length)];
		
	}
	/// <summary>
	/// Opens the dress-up view with music track 1 and the camera at x 9;
	/// btbackGrDressup.BackGrSelect reverses these steps.
	/// </summary>
	void LoadScreenDressChuquan()
	{
		amthanhnen = GameObject.FindGameObjectWithTag("SoundBg");
		amthanhnen.GetComponent<Sound>().SetMusicBG(1);
		DataSetting.IsAtDressScreen=true;
		Campos.transform.position=new Vector3(9,Campos.position.y,Campos.position.z);
		GrDressup.SetActive(true);
	}
}
