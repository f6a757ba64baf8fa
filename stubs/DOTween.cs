// Stand-in for DOTween (not served as a package): tweens that advance with the engine's frames,
// set their value through the getter/setter or shortcut target, and fire OnUpdate and
// OnComplete. A tween whose target object is destroyed is killed without its callbacks.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three of DOTween's ease types exist here. Their numeric values are not those of the
    /// real Ease enum, which also has Linear and many others, so any code that stores or casts an
    /// ease as a number will not match.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        InCubic,
        OutBack
    }

    public abstract class Tween
    {
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        internal float duration;
        internal float elapsed;
        internal UnityEngine.Object target;
        internal bool hasTarget;
        internal bool killed;

        /// <summary>
        /// One frame: false once the tween has ended.
        /// </summary>
        internal bool Step()
        {
            if (killed || (hasTarget && target == null))
            {
                killed = true;
                return false;
            }
            elapsed += Time.deltaTime;
            float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
            Apply(Evaluate(t));
            onUpdate?.Invoke();
            if (t >= 1f)
            {
                killed = true;
                onComplete?.Invoke();
                return false;
            }
            return true;
        }

        internal abstract void Apply(float t);

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutBack:
                    const float c = 1.70158f;
                    return 1 + (c + 1) * (float)Math.Pow(t - 1, 3) + c * (float)Math.Pow(t - 1, 2);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween
    {
        internal override void Apply(float t)
        {
        }
    }

    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Start(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, (a, b, t) => a + (b - a) * t), duration, null);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Start(new TweenerCore<int, int, NoOptions>(getter, setter, endValue, (a, b, t) => (int)Math.Round(a + (b - a) * t)), duration, null);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Start(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, Vector3.Lerp), duration, null);
        }

        internal static T Start<T>(T tween, float duration, UnityEngine.Object target) where T : Tween
        {
            tween.duration = duration;
            tween.target = target;
            tween.hasTarget = target is not null;
            EngineLoop.EveryFrame(tween.Step);
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Vector3, Vector3, VectorOptions>(() => target.localScale, x => target.localScale = x, endValue, Vector3.Lerp), duration, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Vector3, Vector3, VectorOptions>(() => target.position, x => target.position = x, endValue, Vector3.Lerp), duration, target);
        }

        /// <summary>
        /// Unlike DOTween, whose DOLocalMoveY writes only the y axis, this stub fixes the end x and
        /// z from the moment of the call. It then lerps all three axes every frame, which
        /// overwrites any change other code makes to x or z while the tween runs.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Vector3, Vector3, VectorOptions>(() => target.localPosition, x => target.localPosition = x,
                new Vector3(target.localPosition.x, endValue, target.localPosition.z), Vector3.Lerp), duration, target);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Color, Color, ColorOptions>(() => target.color, x => target.color = x, endValue, Color.Lerp), duration, target);
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// A tween of one value from where the getter stands on its first frame to the end value.
    /// </summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> getter;
        private readonly DOSetter<T1> setter;
        private readonly T1 endValue;
        private readonly Func<T1, T1, float, T1> lerp;
        private T1 startValue;
        private bool started;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, Func<T1, T1, float, T1> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.lerp = lerp;
        }

        internal override void Apply(float t)
        {
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            setter(lerp(startValue, endValue, t));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct ColorOptions
    {
    }

    public struct NoOptions
    {
    }
}
