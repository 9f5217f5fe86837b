/*
 * In Awake, turns a level button on when its level is unlocked. It enables the chosen effect
 * components, makes the sprite or UI image fully opaque white, swaps in imgActive if one is set
 * and enables the 2D collider.
 */
using UnityEngine;

public class CheckActive : MonoBehaviour
{
    public int level;
    public bool IsActiveEffJump;
    public bool IsActiveAnimator;
    public Sprite imgActive;
    // Use this for initialization
    void Awake()
    {
        // GetInt yields 0 for a missing key, so before any UnlockLevel flag is written only level
        // 1 counts as unlocked.
        if (PlayerPrefs.GetInt("UnlockLevel" + level) == 1 || level == 1)
        {
            if (IsActiveEffJump)
                GetComponent<RandomEffButton>().enabled = true;
            if (IsActiveAnimator)
                GetComponent<Animator>().enabled = true;
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                if (imgActive != null)
                {
                    GetComponent<SpriteRenderer>().sprite = imgActive;
                }
            }
            if (GetComponent<UnityEngine.UI.Image>() != null)
                GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
            if (GetComponent<Collider2D>() != null)
                GetComponent<Collider2D>().enabled = true;
        }
    }
}
