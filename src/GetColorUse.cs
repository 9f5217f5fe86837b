/*
 * At start, tints every listed SpriteRenderer with one colour from ColorCustom. The colour is
 * chosen by the saved ColorValue preference (default 0), or by ValueDebug when IsDebug is set.
 */
using UnityEngine;

public class GetColorUse : MonoBehaviour
{
    public Color[] ColorCustom;
    public SpriteRenderer[] Render;
    public bool IsDebug;
    public int ValueDebug = 0;
    // Use this for initialization
    void Start()
    {
        int indexColor = PlayerPrefs.GetInt("ColorValue", 0);
        if (IsDebug)
        {
            indexColor = ValueDebug;
        }
        for (int i = 0; i < Render.Length; i++)
        {
            Render[i].color = ColorCustom[indexColor];
        }
    }
}
