/*
 * Switches every ItemManager in Model at once, then optionally notifies another object. With
 * IsAutoChange each item picks its own next item; otherwise all of them are set to the same index.
 */
using UnityEngine;

public class ChangeModelWithIndex : MonoBehaviour
{

    public ItemManager[] Model;
    public bool IsAutoChange;
    public int index;
    public bool IsSendMessWhenDone;
    public GameObject OJReceiveMess;
    public string mess;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeModel()
    {
        if (IsAutoChange)
        {
            foreach (ItemManager item in Model)
            {
                item.AutoChange();
            }
        }
        else
        {
            foreach (ItemManager item in Model)
            {
                item.ChangeItem(index);
            }
        }
        // The message goes out only after all items have changed. DontRequireReceiver avoids an
        // error if nothing handles it.
        if (IsSendMessWhenDone && OJReceiveMess != null)
        {
            OJReceiveMess.SendMessage(mess, SendMessageOptions.DontRequireReceiver);
        }
    }
}
