/*
 * At start, sets the SpriteMask sprite of every PaternRender object to one entry of PaternSprite.
 * The entry is chosen by the saved PaternValue preference (default 0), or by ValueDebug when
 * IsDebug is set.
 */
using UnityEngine;

public class GetPaternUse : MonoBehaviour
{
    public Sprite[] PaternSprite;
    public GameObject[] PaternRender;
    public bool IsDebug;
    public int ValueDebug = 0;
    // Use this for initialization
    void Start()
    {
        int indexPatern = PlayerPrefs.GetInt("PaternValue", 0);
        if (IsDebug)
        {
            indexPatern = ValueDebug;
        }
        for (int i = 0; i < PaternRender.Length; i++)
        {
            PaternRender[i].GetComponent<SpriteMask>().sprite = PaternSprite[indexPatern];
        }
    }
}
