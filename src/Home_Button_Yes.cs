using UnityEngine;

public class Home_Button_Yes : MonoBehaviour 
{
	void OnMouseDown () //when pressed the yes button.
    {
        // Quit does nothing inside the editor, only in a built player.
        Application.Quit();
	}	
}
