// Small working replacement of the HOTween tween library: HOTween.To tweens a Transform's
// position, localPosition, localScale or rotation (given as Euler angles) over scaled time,
// with the calls that the game makes. Driven by the engine stand-in each frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { Linear, EaseOutQuad, EaseOutBounce }
    public enum CallbackType { OnComplete }

    public class TweenParms
    {
        internal readonly List<PlugVector3> props = new List<PlugVector3>();
        internal EaseType ease = EaseType.EaseOutQuad;
        public TweenParms Prop(string propName, object endValue) => Prop(propName, endValue, false);
        public TweenParms Prop(string propName, object endValue, bool isRelative)
        {
            // Every end value is cast to Vector3 in this stub, so a float or Color end value
            // throws InvalidCastException, unlike HOTween, which tweens such properties too.
            props.Add(new PlugVector3(propName, (Vector3)endValue, isRelative));
            return this;
        }
        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
    }

    public class Tweener
    {
        internal readonly Object target;
        readonly float duration;
        readonly TweenParms parms;
        float elapsed;
        internal bool complete;
        bool killed;
        TweenDelegate.TweenCallback onComplete;

        internal Tweener(Object target, float duration, TweenParms parms)
        {
            this.target = target; this.duration = duration; this.parms = parms;
            foreach (var p in parms.props) p.Startup(target);
            if (duration <= 0) Apply(1);
        }

        /// <summary>Stops the tween where it is, without its callback.</summary>
        public void Kill() { killed = complete = true; }

        public Tweener ApplyCallback(CallbackType type, TweenDelegate.TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }

        /// <summary>Moves on by dt; true once the tween is over.</summary>
        internal bool Update(float dt)
        {
            if (target == null || killed) return true;
            elapsed += dt;
            if (!complete) Apply(duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration));
            if (!complete) return false;
            if (onComplete != null) Engine.Guard(() => onComplete());
            return true;
        }

        void Apply(float t)
        {
            float k = parms.ease == EaseType.Linear ? Easing.Linear(t) : parms.ease == EaseType.EaseOutBounce ? Easing.OutBounce(t) : Easing.OutQuad(t);
            foreach (var p in parms.props) p.Set(target, t >= 1 ? 1 : k);
            complete = t >= 1;
        }
    }

    public static class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static HOTween()
        {
            Engine.tickers.Add(Tick);
            Engine.resets.Add(tweens.Clear);
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            // The target is cast to UnityEngine.Object in this stub, so a plain C# object throws
            // InvalidCastException, unlike HOTween, which tweens the members of any object.
            var t = new Tweener((Object)target, duration, parms);
            tweens.Add(t);
            return t;
        }
        public static int Kill() { int n = tweens.Count; tweens.Clear(); return n; }
        public static bool IsTweening(object target) => tweens.Any(t => !t.complete && ReferenceEquals(t.target, target));

        static void Tick(float dt)
        {
            foreach (var t in tweens.ToList())
                if (tweens.Contains(t) && t.Update(dt)) tweens.Remove(t);
        }
    }
}

namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween.Plugins
{
    /// <summary>Tweens one Vector3 member of the target; a Quaternion member takes Euler angles.</summary>
    public class PlugVector3
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public;
        readonly string name;
        readonly Vector3 end;
        readonly bool relative;
        Vector3 from, to;

        public PlugVector3(string name, Vector3 end, bool relative) { this.name = name; this.end = end; this.relative = relative; }

        internal void Startup(object target)
        {
            var v = Get(target);
            from = v is Quaternion q ? q.eulerAngles : (Vector3)v;
            to = relative ? from + end : end;
        }

        internal void Set(object target, float k)
        {
            var v = Vector3.LerpUnclamped(from, to, k);
            object value = Get(target) is Quaternion ? Quaternion.Euler(v) : (object)v;
            var t = target.GetType();
            if (t.GetProperty(name, Any) is PropertyInfo p) p.SetValue(target, value);
            else t.GetField(name, Any).SetValue(target, value);
        }

        object Get(object target)
        {
            var t = target.GetType();
            return t.GetProperty(name, Any) is PropertyInfo p ? p.GetValue(target) : t.GetField(name, Any).GetValue(target);
        }
    }
}
