using UnityEngine;

public class LineColor : MonoBehaviour
{
    public Color[] mycolor;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Gives every child the same colour. Each child needs a SpriteRenderer, and indexColor must be
    /// valid for mycolor.
    /// </summary>
    public void SetColor(int indexColor)
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject current = this.transform.GetChild(i).gameObject;
            current.GetComponent<SpriteRenderer>().color = mycolor[indexColor];
        }
    }
}
