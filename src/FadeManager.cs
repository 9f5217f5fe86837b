/*
 * Once Lammo is called, fades out and removes every child sprite. Each unpaused frame lowers each
 * child's SpriteRenderer alpha by 0.007 and destroys a child once its alpha reaches 0.
 */
using UnityEngine;

public class FadeManager : MonoBehaviour
{

    bool IsEnableLammo = false;
    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        if (IsEnableLammo)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                GameObject current = this.transform.GetChild(i).gameObject;
                // The step is per frame, not per second: from alpha 1 a child needs 143 frames to
                // vanish.
                current.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.007f);
                if (current.GetComponent<SpriteRenderer>().color.a <= 0)
                {
                    // Destroy takes effect after the frame, so childCount and the loop indices
                    // stay valid during this loop.
                    Destroy(current.gameObject);
                }
            }
        }
    }

    public void Lammo()
    {
        IsEnableLammo = true;
    }
}
