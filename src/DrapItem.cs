/*
 * Lets the player drag a 2D item with the pointer along X, Y or both, then glides it back to its
 * stored local position and keeps it locked for one second. Update starts a drag when a click
 * lands on the collider and the static IsEnableDrag allows it, so only one item across all
 * instances is picked up at a time. Unity's OnMouseDown and OnMouseUp add the sound, sprite, eye,
 * tilt and effect feedback. RestorePosition leads to FinishBack on a normal release. StopMove and
 * the two SetPosDefault methods end a drag early, as DrapToShowAction does.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(ActiveToPlay), typeof(AudioSource),typeof(GetLocalPosToUseDrap))]
public class DrapItem : MonoBehaviour {
    public DragType type=DragType.Drag_XY;
    /// <summary>
    /// Shared by every DrapItem: cleared when a drag starts, and set again on release, in
    /// FinishBack or in StopMove, so a second item cannot be picked up while one is held.
    /// </summary>
    public static bool IsEnableDrag = true;
    public GameObject Help1;
    public GameObject Help2;
    Vector3 positionAwake;
    [HideInInspector]
    public Vector3 positionDefaultToUse;
    /// <summary>
    /// Added to the sorting order of this renderer and each OJChild renderer at pickup and
    /// subtracted by BackupLayer; with order 5 and a value of 10, the item draws at 15 while held
    /// and at 5 again afterwards.
    /// </summary>
    public int layerDrapSub;
    int layerDefault;
    public GameObject[] OJChild;
    public GameObject Shadow;
    public bool ChangeSpriteOnMouseDown;
    public SpriteRenderer SpriteRenderChange;
    public Sprite Sprite_Down;
    /// <summary>
    /// Captured in Start from SpriteRenderChange so BackUpSprite can undo the Sprite_Down swap.
    /// </summary>
    Sprite Sprite_Up;
    public bool PlaySoundDrap;
    public AudioClip audio_drap;
    public GameObject effDrapping;
    public bool IsCloseEyeWhenDrap;
    public Animator EyeAniamtor;
    public bool IsRotateDrap;
    public Vector3 RotateValue;
    public bool DisableAnimatorWhenDrap;
    public GameObject GrButtonSetting;
    Vector3 RotateValueDefault;
    Tweener tweenRotate;
    /// <summary>
    /// True from pickup in Update until the button is released or StopMove runs; FinishBack reads
    /// it so it does not restore the rest state in the middle of a new drag.
    /// </summary>
    bool moving;
	void Start(){

        if (ChangeSpriteOnMouseDown)
        {
            Sprite_Up = SpriteRenderChange.sprite;
        }
         positionAwake = transform.position;
        if(GetComponent<Renderer>()!=null)
        layerDefault=GetComponent<Renderer>().sortingOrder;
        RotateValueDefault = transform.localRotation.eulerAngles;
	}
	public enum DragType{
		Drag_X,
		Drag_Y,
		Drag_XY,
	}

	void OnMouseDown()
	{
        // A paused game (timeScale 0) ignores presses; Update makes the same check before starting
        // a drag.
        if (Time.timeScale == 0)
        {
            return;
        }
        // The collider is off while the item glides home or after StopMove, so presses then give
        // no feedback.
        if (!GetComponent<Collider2D>().enabled)
        {
            return;
        }

        // Stops the item's own Animator for the drag; FinishBack switches it back on and sets its
        // state again.
        if (DisableAnimatorWhenDrap)
        {
            DisableAnimator();
        }

		if(GameObject.Find("BG")!=null)
        GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
        if(effDrapping!=null)
        effDrapping.SetActive(true);
        if (PlaySoundDrap)
        {
            PlayAudio();
        }
        if (GrButtonSetting!=null)
        {
            GrButtonSetting.SetActive(false);
        }
        if (IsCloseEyeWhenDrap)
        {
            EyeAniamtor.SetInteger("state", 1);
        }
        if (ChangeSpriteOnMouseDown)
        {
            SpriteRenderChange.sprite = Sprite_Down;
        }
        if (IsRotateDrap)
        {
            // Tilts the item over 0.3 s while it is held; OnMouseUp stops the tilt and snaps it back
            // instantly with a zero-length tween.
            TweenParms parms = new TweenParms();
            parms.Prop("rotation", RotateValue);
            tweenRotate = HOTween.To(transform, 0.3f, parms);
        }
	}
    /// <summary>
    /// Plays only when the IsSound preference is 0, which is also what PlayerPrefs returns for a
    /// key that was never set. The clip loops until OnMouseUp, StopMove or a SetPosDefault method
    /// stops it.
    /// </summary>
    public void PlayAudio()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 )
        {
            if (audio_drap != null)
            {
                GetComponent<AudioSource>().clip = audio_drap;
                GetComponent<AudioSource>().volume = 1;
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void OnMouseUp()
    {
        if (!GetComponent<Collider2D>().enabled)
        {
            return;
        }
        // Handles release feedback only; the move back home is driven from Update through
        // RestorePosition.
        BackUpSprite();
        IsEnableDrag = true;
        if (IsCloseEyeWhenDrap)
        {
            EyeAniamtor.SetInteger("state", 0);
        }
        if(effDrapping!=null)
        effDrapping.SetActive(false);
        if (PlaySoundDrap)
        {
            GetComponent<AudioSource>().Stop();
        }
        if (IsRotateDrap)
        {
            if (tweenRotate != null)
                tweenRotate.Kill();
            TweenParms parms = new TweenParms();
            parms.Prop("rotation", RotateValueDefault,false);
            HOTween.To(transform, 0, parms);
        }
        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
    }
    public void BackUpSprite()
    {
        if (ChangeSpriteOnMouseDown)
        {
            SpriteRenderChange.sprite = Sprite_Up;
        }
    }
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (IsEnableDrag)
            {
              Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
              // The screen point is converted to world space with the main camera, and z is
              // dropped before the collider is asked whether it contains the point.
              if (GetComponent<Collider2D>().OverlapPoint(new Vector2(pos.x, pos.y)) )
              {
                IsEnableDrag = false;
				if(Help1!=null){
					Help1.SetActive(false);
				}
                if (Help2 != null)
                {
                    Help2.SetActive(true);
                }
                if(Shadow!=null)
                Shadow.SetActive(false);
                moving = true;
                if(GetComponent<Renderer>()!=null)
                GetComponent<Renderer>().sortingOrder=GetComponent<Renderer>().sortingOrder+layerDrapSub;
                foreach (GameObject o in OJChild)
                {
                    if(o!=null){
                    o.GetComponent<Renderer>().sortingOrder=o.GetComponent<Renderer>().sortingOrder+layerDrapSub;
                    }
                }
               }
            }
            
        }
        if (moving)
        {
            // Each frame the allowed axes jump straight to the pointer with no grab offset, and z
            // is kept; with Drag_X, a pointer at (3, 2) and the item at (0, 1, 5), the result is
            // (3, 1, 5).
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(type==DragType.Drag_XY){
				transform.position=new Vector3(pos.x,pos.y, transform.position.z );
			}else if(type==DragType.Drag_X){
				transform.position=new Vector3(pos.x,transform.position.y, transform.position.z );
            }
            else if (type == DragType.Drag_Y)
            {
                transform.position = new Vector3(transform.position.x, pos.y, transform.position.z);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (moving)
            {
                moving = false;
                // The moving guard means only the instance that started the drag returns home on
                // this release.
                RestorePosition();
            }
        }
    }
    /// <summary>
    /// Starts the glide home and disables the collider so the item cannot be grabbed in mid-flight;
    /// FinishBack turns the collider back on when the glide ends.
    /// </summary>
    public void RestorePosition()
    {
        if (IsCloseEyeWhenDrap)
        {
            EyeAniamtor.SetInteger("state", 0);
        }
		if(Help2!=null){
		    Help2.SetActive(false);
	    }
         RestorePostionToUse();
         GetComponent<Collider2D>().enabled = false;
            if (GrButtonSetting != null)
            {
                GrButtonSetting.SetActive(true);
            }
    }
    void RestorePostionToUse()
    {
        // The tween and the Invoke share the one-second duration, so FinishBack runs as the item
        // arrives; the CancelInvoke in StopMove or SetPosDefault_NotMoveEff stops it from running.
        HOTween.To(transform, 1, new TweenParms().Prop("localPosition", positionDefaultToUse));
        Invoke("FinishBack", 1);
    }
    /// <summary>
    /// When the Animator was disabled for the drag, this sets its state to
    /// ActiveToPlay.StateAnimatorActive. Help, layer, sprite and shadow are restored only when no
    /// drag is in progress.
    /// </summary>
    void FinishBack()
    {
        GetComponent<Collider2D>().enabled = true;
        if (DisableAnimatorWhenDrap)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetInteger("state", GetComponent<ActiveToPlay>().StateAnimatorActive);
        }
        
        if (!moving)
        {
            IsEnableDrag = true;
            if (Shadow != null)
                Shadow.SetActive(true);

            BackupHelp();
            BackupLayer();
            BackUpSprite();
            if (GrButtonSetting != null)
            {
                GrButtonSetting.SetActive(true);
            }
        }
    }
    void BackupHelp()
    {
        if (Help1 != null)
        {
            Help1.SetActive(true);
        }
    }
    /// <summary>
    /// Undoes the layerDrapSub raise; each call lowers the order by that amount, so it has to match
    /// one raise.
    /// </summary>
    public void BackupLayer()
    {
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder - layerDrapSub;
        foreach (GameObject o in OJChild)
        {
            if (o != null)
            {
                o.GetComponent<Renderer>().sortingOrder = o.GetComponent<Renderer>().sortingOrder - layerDrapSub;
            }
        }
    }
    /// <summary>
    /// Shifts the same renderers as the pickup raise by any k, and a negative k lowers them. Each
    /// non-null OJChild entry needs a Renderer, because its GetComponent result is used directly.
    /// </summary>
    public void AddLayer(int k)
    {
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder + k;
        foreach (GameObject o in OJChild)
        {
            if (o != null)
            {
                o.GetComponent<Renderer>().sortingOrder = o.GetComponent<Renderer>().sortingOrder + k;
            }
        }
    }
    /// <summary>
    /// Ends a drag with a one-second glide home that leaves the collider's state unchanged, after
    /// stopping the sound and resetting the rotation at once. RestorePosDefaultDone then undoes the
    /// layer raise, shows the shadow and hides GrButtonSetting.
    /// </summary>
    public void SetPosDefault_MoveEff()
    {
        if (PlaySoundDrap)
        {
            GetComponent<AudioSource>().Stop();
        }
        if (IsRotateDrap)
        {
            TweenParms parms = new TweenParms();
            parms.Prop("rotation", RotateValueDefault);
            HOTween.To(transform, 0, parms);
        }
       BackUpSprite();
        TweenParms parms1 = new TweenParms();
        parms1.Prop("localPosition", positionDefaultToUse);
        HOTween.To(transform, 1, parms1).ApplyCallback(CallbackType.OnComplete, RestorePosDefaultDone);
        
    }
    void DisableAnimator()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<Animator>().SetInteger("state", 0);
    }
    /// <summary>
    /// Snaps home at once: it cancels a pending FinishBack, resets rotation, position and scale to
    /// 1, lowers the layer and leaves the collider disabled.
    /// </summary>
    public void SetPosDefault_NotMoveEff()
    {
        CancelInvoke();
        if (IsRotateDrap)
        {
            TweenParms parms = new TweenParms();
            parms.Prop("rotation", RotateValueDefault);
            HOTween.To(transform, 0, parms);
        }
        if (PlaySoundDrap)
        {
            GetComponent<AudioSource>().Stop();
        }
        BackUpSprite();
        transform.localPosition = positionDefaultToUse;
        GetComponent<Collider2D>().enabled = false;
        transform.localScale = new Vector3(1, 1, 1);
        if (Shadow != null)
            Shadow.SetActive(true);
        BackupLayer();
        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
    }
    void RestorePosDefaultDone()
    {
        BackupLayer();
        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(false);
        }
        if (Shadow != null)
            Shadow.SetActive(true);
    }

    /// <summary>
    /// Freezes the drag in place: it cancels any pending FinishBack, clears moving, sets the shared
    /// flag and disables the collider. Setting destroyHelp1 removes Help1 instead of hiding it.
    /// Position, layer and sprite are left for a following call such as SetPosDefault_MoveEff.
    /// </summary>
    public void StopMove(bool destroyHelp1)
    {
        CancelInvoke();
        IsEnableDrag = true;
        if ( destroyHelp1 && Help1!=null)
        {
            Destroy(Help1.gameObject);
        }
        if (PlaySoundDrap)
        {
            GetComponent<AudioSource>().Stop();
        }
        if (IsCloseEyeWhenDrap)
        {
            EyeAniamtor.SetInteger("state", 0);
        }
        if (DisableAnimatorWhenDrap)
        {
            DisableAnimator();
        }
        if(effDrapping!=null)
        effDrapping.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        transform.localScale = new Vector3(1, 1, 1);
        moving = false;
        if (Help2 != null)
        {
            Help2.SetActive(false);
        }
        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
    }
}
