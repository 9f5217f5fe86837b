/*
 * Checks a drag that must touch the PointTarget colliders in array order. Each trigger contact
 * with the expected point records the drag's local position, recolours the point and its number,
 * reveals the matching Duongphacthao segment if one is set, and advances indexForCheck. Contacts
 * with other points are ignored. Start needs at least one TimeHelp entry.
 */
using UnityEngine;

public class Vephacthao : MonoBehaviour {
	public DrapItem MyDrag;
	int indexForCheck=0;
	public GameObject HelpControl;

	public Collider2D[] PointTarget;
	public GameObject[] NumberPoint;
	public GameObject[] Duongphacthao;
	public float[] TimeHelp;
	public Color ColorBookmark;
	public bool IsDoneAction=false;
	
	

	void Start()
	{
		HelpControl.SetActive(true);
		HelpControl.GetComponent<HelpLine>().NextHelp(TimeHelp[indexForCheck]);
		HelpControl.GetComponent<HelpLine>().ShowHelp();

	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		for(int i =0 ; i < PointTarget.Length; i++){
			if(other.Equals(PointTarget[i]) && i == indexForCheck ){
				
				MyDrag.GetComponent<GetLocalPosToUseDrap>().GetLocal();
				
				PointTarget[i].GetComponent<SpriteRenderer>().color = ColorBookmark;
				NumberPoint[i].GetComponent<SpriteRenderer>().color=ColorBookmark;

				if(Duongphacthao[i]!=null)
					Duongphacthao[i].SetActive(true);
				indexForCheck++;
				// Re-timing starts only with the second point: once it is reached, indexForCheck
				// is 2 and the hint gets TimeHelp[1]. Reaching the first point keeps the
				// TimeHelp[0] set in Start.
				if(indexForCheck>1 && indexForCheck-1 < TimeHelp.Length )
				{
					if(indexForCheck-1 < TimeHelp.Length )
					HelpControl.GetComponent<HelpLine>().NextHelp(TimeHelp[indexForCheck-1]);
					HelpControl.GetComponent<HelpLine>().StopHelp();
				}
				
			}
			// When every point is reached, the hint stops, IsDoneAction is set, and the finish
			// sound plays if a SoundSmile object exists; later contacts skip this.
			if(indexForCheck==PointTarget.Length && !IsDoneAction)
			{
				HelpControl.GetComponent<HelpLine>().StopHelp();
				IsDoneAction=true;

				if(GameObject.Find("SoundSmile")!=null)
				{
					GameObject.Find("SoundSmile").GetComponent<SoundEffect>().PlayAudioFinishAction();
				}

			}
				
			
		}
		
		
		
	}

	
}
