/*
 * Moves the object back and forth between Pos1 and Pos2 forever. It snaps to Pos1, tweens linearly
 * to Pos2 over time seconds, mirrors its x scale, tweens back, mirrors again and repeats.
 */
using UnityEngine;
using System.Collections;

public class MoveEffHome : MonoBehaviour
{
	public Transform Pos1;
    public Transform Pos2;
    public float time;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(Move());
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    IEnumerator Move()
    {
        transform.position = Pos1.transform.position;
        Holoville.HOTween.TweenParms params1 = new Holoville.HOTween.TweenParms();
        params1.Ease(Holoville.HOTween.EaseType.Linear);
        params1.Prop("position", Pos2.position);
        Holoville.HOTween.HOTween.To(transform, time, params1);
        yield return new WaitForSeconds(time);
        // Negating the x scale flips the object to face the return direction; the z scale is set
        // to 1.
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 1);
        Holoville.HOTween.TweenParms params2 = new Holoville.HOTween.TweenParms();
        params2.Ease(Holoville.HOTween.EaseType.Linear);
        params2.Prop("position", Pos1.position);
        Holoville.HOTween.HOTween.To(transform, time, params2);
        yield return new WaitForSeconds(time);
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 1);
        // Each cycle starts a fresh coroutine to run the next one.
        StartCoroutine(Move());
    }
}
