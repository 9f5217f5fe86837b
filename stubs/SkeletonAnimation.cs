// Plain stand-in of Spine's SkeletonAnimation: it holds the animation's name and loop flag, and
// Reset restarts it. Nothing is drawn.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public string AnimationName;
    public bool loop;
    /// <summary>The animation that the last Reset started.</summary>
    public string playing;

    public void Reset() { playing = AnimationName; }
}
