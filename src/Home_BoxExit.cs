using UnityEngine;
using UnityEngine.UI;

public class Home_BoxExit : MonoBehaviour 
{
    private GameObject boxExit;
    private GameObject obj;

    void Start () 
    {
        boxExit = Resources.Load("BoxExit") as GameObject;
        DontDestroyOnLoad(gameObject);//dont destroy when change scene.
    }

    void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape)) //when esc pressed
        {
            // Unity null check also catches an instance destroyed elsewhere, so the next Escape
            // reopens it.
            if (obj == null)
            {
                // Sets the prefab asset itself, so every later copy spawns at this position.
                boxExit.transform.position = new Vector3(0, 0, -9); //set position
                obj = Instantiate(boxExit); //instantiate the prefab his box of exit into the scene.
                Time.timeScale = 0; //freeze the game.
            }
            else
            {
                // Restore time before destroying so play resumes even if closing fails.
                Time.timeScale = 1; //unfreeze the game.
                Destroy(obj); //kill the instantiated his box of exit.
            }
        }       
    }
}
