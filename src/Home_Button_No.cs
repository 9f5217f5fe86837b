using UnityEngine;

public class Home_Button_No : MonoBehaviour 
{
    public GameObject boxExit;

    /// <summary>
    /// OnMouseDown needs a collider and still fires while timeScale is zero.
    /// </summary>
    private void OnMouseDown() //when pressed the no button.
    {
        Time.timeScale = 1;
        Destroy(boxExit);
    }
}
