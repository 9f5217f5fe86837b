/*
 * Runs a cloth-cutting step where each entry in Component is one piece with a chain of points, the
 * lines between them and help markers. A trigger on this object must touch the current piece's
 * points in order; once all are hit the piece is destroyed after 0.5 s and the next piece's lines
 * and points are shown. IndexVai and IndexNote are the shared progress state, reset by RollBack
 * and KillComponet.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

[System.Serializable]
public class VaiComponet
{
	public GameObject VaiMieng;// Vai mau trang
	public GameObject RootDuongchicat;
	public GameObject[] Duongchicat;
	public GameObject RootPointNote;
	public GameObject[] PointNote;
	public GameObject RootPointNoteHelp;
	public GameObject[] PointNoteHelp;
}
public class CatVai : MonoBehaviour {
	public VaiComponet[] Component;
	public GameObject[] ObjectComponent;
	public DrapItem MyDrag;
	public GameObject HelpControl;
	public Color ColorBookmark;

	int IndexVai = 0;
	int IndexNote = 0;
	public bool IsDoneStep = false;
	public bool IsDoneCutVai = false;
	// Use this for initialization
	void Start () {
		Invoke ("CallShowHelp", 1f);
	}
	public void CallShowHelp()
	{
		HelpControl.SetActive (true);
		HelpControl.GetComponent<HelpLineCut> ().SetPointNote (Component [IndexVai].PointNoteHelp);
		HelpControl.GetComponent<HelpLineCut> ().ShowHelp ();
	}
	public void CloseHelp()
	{
		// With no arguments CancelInvoke drops every pending Invoke on this component, a queued
		// KillComponet or ShowNext included.
		CancelInvoke ();
		HelpControl.GetComponent<HelpLineCut> ().StopHelp();
	}
	public void RollBack()
	{
				if (GameObject.Find ("SoundError") != null)
						GameObject.Find ("SoundError").GetComponent<SoundEffect> ().PlayAudioFinishAction ();
				IndexNote = 0;
		Invoke ("CallShowHelp", 1f);
				for (int i = 0; i < Component [IndexVai].PointNote.Length; i++)
						Component [IndexVai].PointNote [i].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				for (int i = 0; i < Component [IndexVai].Duongchicat.Length; i++)
						Component [IndexVai].Duongchicat [i].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		}
	void OnTriggerEnter2D(Collider2D other)
	{
		for(int i = 0; i < Component[IndexVai].PointNote.Length; i ++)
		if (other.Equals(Component[IndexVai].PointNote[i].GetComponent<Collider2D>())) {
						if (i == IndexNote ) {
								Component [IndexVai].PointNote [i].GetComponent<SpriteRenderer> ().color = ColorBookmark;
								if (i > 0 && i <= Component [IndexVai].Duongchicat.Length)
										Component [IndexVai].Duongchicat [i - 1].GetComponent<SpriteRenderer> ().color = ColorBookmark;
								IndexNote++;
								if (IndexNote == Component [IndexVai].PointNote.Length) {

										MyDrag.GetComponent<GetLocalPosToUseDrap> ().GetLocal ();
										IsDoneStep = true;
										Invoke ("KillComponet", 0.5f);
								}		
						} 
				}
	
	
		}
	void KillComponet()
	{
		Destroy (Component[IndexVai].RootDuongchicat);
		Destroy (Component[IndexVai].RootPointNote);
		Destroy (Component[IndexVai].RootPointNoteHelp);
		Destroy (Component[IndexVai].VaiMieng);

		IndexVai ++;
		IndexNote = 0;
		IsDoneStep = false;
		// Finishing is declared once every entry in Component is cut.
		if(IndexVai == Component.Length) {
						IsDoneCutVai = true;
			if(GameObject.Find("SoundSmile") != null)
				GameObject.Find("SoundSmile").GetComponent<SoundEffect>().PlayAudioFinishAction();
						MyDrag.GetComponent<DragKeoCatvai> ().Finish ();
				}
		else if(IndexVai < Component.Length) {
			if(GameObject.Find("SoundDone") != null)
				GameObject.Find("SoundDone").GetComponent<SoundEffect>().PlayAudioFinishAction();
						Invoke ("ShowNext", 0.5f);
				}
	}
	void ShowNext()
	{
		// Help markers for the new piece are not shown here; CallShowHelp runs only from Start and
		// RollBack.
		Component [IndexVai].RootDuongchicat.SetActive (true);
		Component [IndexVai].RootPointNote.SetActive (true);
	}
}
