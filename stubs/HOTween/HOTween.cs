// Replacement for the HOTween tween library, written from the calls in src/: To moves each Vector3
// property of its target from its value now to the one given, over the duration on scaled time,
// eased, and calls OnComplete at the end. A behaviour of its own drives the tweens each frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseOutQuad, EaseOutBack, EaseOutBounce }

    public enum CallbackType { OnComplete }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, Vector3>> props = new List<KeyValuePair<string, Vector3>>();
        internal EaseType ease = EaseType.EaseOutQuad;

        public TweenParms Prop(string propertyName, Vector3 endValue)
        {
            props.Add(new KeyValuePair<string, Vector3>(propertyName, endValue));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }
    }

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal EaseType ease;
        internal readonly List<(PropertyInfo property, Vector3 from, Vector3 to)> moves = new List<(PropertyInfo, Vector3, Vector3)>();
        internal Core.TweenDelegate.TweenCallback onComplete;

        public Tweener ApplyCallback(CallbackType callbackType, Core.TweenDelegate.TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }

        /// <summary>Moves on by dt; true once finished.</summary>
        internal bool Step(float dt)
        {
            elapsed = Math.Min(elapsed + dt, duration);
            float k = duration > 0 ? Eased(ease, elapsed / duration) : 1;
            foreach (var m in moves) m.property.SetValue(target, m.from + (m.to - m.from) * k);
            return elapsed >= duration;
        }

        internal static float Eased(EaseType ease, float t)
        {
            switch (ease)
            {
                case EaseType.EaseOutBack:
                    const float s = 1.70158f;
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                case EaseType.EaseOutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return -t * (t - 2);
            }
        }
    }

    public static class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static GameObject driver;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (!driver)
            {
                driver = new GameObject("HOTween");
                driver.AddComponent<HOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
                tweens.Clear();
            }
            Tweener tween = new Tweener { target = (UnityEngine.Object)target, duration = duration, ease = parms.ease };
            foreach (var prop in parms.props)
            {
                PropertyInfo property = target.GetType().GetProperty(prop.Key);
                tween.moves.Add((property, (Vector3)property.GetValue(target), prop.Value));
            }
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Tweens of destroyed targets are dropped, as their callbacks with them.</summary>
        internal static void Update(float dt)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.target)
                    tweens.Remove(tween);
                else if (tween.Step(dt))
                {
                    tweens.Remove(tween);
                    if (tween.onComplete != null) tween.onComplete();
                }
            }
        }
    }

    public class HOTweenComponent : MonoBehaviour
    {
        void Update() { HOTween.Update(Time.deltaTime); }
    }
}

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween.Plugins
{
    /// <summary>The scripts name this namespace; none of its plug-ins is used.</summary>
    internal static class PluginsNamespace { }
}
