using UnityEngine;

public class CheckBoxHutbui : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Only objects named exactly "Rac" are tracked; IsClean is true while they overlap this
		// box.
		if(other.gameObject.name == "Rac")
		{
			other.GetComponent<RacClean>().IsClean = true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.name == "Rac")
		{
			other.GetComponent<RacClean>().IsClean = false;
		}
	}
}
