/*
 * Takes a snapshot of what the assigned camera sees and lets the player keep it as a PNG.
 * CaptureScreen renders the camera into renderTexture, copies the pixels into a Texture2D and
 * shows that texture as a sprite on imgKhunghinh. save then encodes that same texture, so a
 * capture has to come before it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Capture : MonoBehaviour {
	int resWidth; 
	int resHeight; 
	public Camera camera;
	public SpriteRenderer imgKhunghinh;
	public RenderTexture renderTexture;
	public GameObject GrCapture;
	public FinishScreen finishsc;
	Texture2D screenShot;
	bool IsShow = false;
	public GameObject GrBT1;
	public GameObject GrBT2;

	void Start () {
		resWidth = Screen.width; 
		resHeight = Screen.height; 
		}
	
	
	void Update () {
		
	}

	void CaptureScreen(){
		if (GrBT1 != null)
			GrBT1.SetActive(false);
		if (GrBT2 != null)
			GrBT2.SetActive(false);
		if(GameObject.Find("BGScreen") != null)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCap();
		// A culling mask of -1 sets every bit, so all layers are drawn into the capture.
		camera.cullingMask = -1;
		camera.targetTexture = renderTexture;
		// The last capture's texture and its preview sprite are released before a new one is made.
		if (screenShot != null) {
			Destroy(imgKhunghinh.sprite);
			Destroy(screenShot);
		}
		screenShot = new Texture2D (renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);

		camera.Render();
		RenderTexture.active = renderTexture;
		// ReadPixels copies from RenderTexture.active, which is why the render texture is made
		// active first. Apply then uploads the copied pixels.
		screenShot.ReadPixels( new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
		screenShot.Apply();


		Sprite newSprite = Sprite.Create (screenShot, new Rect (0, 0, screenShot.width, screenShot.height), new Vector2 (0.5f, 0.5f));
		imgKhunghinh.sprite = newSprite;

		camera.targetTexture = null;
		RenderTexture.active = null; // added to avoid errors
		GrCapture.SetActive (true);
		GrCapture.GetComponent<Animator>().SetInteger("state",0);
	}

	public void save(){
		if(GameObject.Find("BGScreen") != null)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCapSucess();
		// IsShow makes Finish run only on the first save for this component.
		if(IsShow==false){
			IsShow = true;
			finishsc.Finish();
		}
		if (GrBT1 != null)
			GrBT1.SetActive(true);
		GrCapture.SetActive (false);
		byte[] bytes = screenShot.EncodeToPNG();
		var filename = Path.Combine(Application.persistentDataPath, "Restaurant Cooking Challenge" + System.DateTime.Now.ToString("HHmmssMMddyyyy") + ".png");
		File.WriteAllBytes(filename, bytes);
	}
}
