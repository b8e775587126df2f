// Small working replacement of the DOTween calls that src/ makes: the tweens move, scale and turn
// transforms over the engine's frames, from the value at their start to their target.
using System;
using System.Collections.Generic;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This Tweener has only a target, a duration and a fixed OutQuad ease. DOTween's Tweener also
    /// takes settings such as SetEase, SetLoops and OnComplete, which this stub lacks.
    /// </summary>
    public class Tweener
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static TweenDriver driver;
        readonly Transform target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        readonly int createdFrame;
        Action<float> apply;
        double elapsed;

        Tweener(Transform target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            createdFrame = Time.frameCount;
        }

        internal static Tweener Start(Transform target, float duration, Func<Action<float>> begin)
        {
            if (!driver)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<TweenDriver>();
            }
            Tweener tween = new Tweener(target, duration, begin);
            tweens.Add(tween);
            return tween;
        }

        // Runs each tween from the frame after it was made; it ends at its target, exactly at its
        // duration, or when its object is destroyed.
        internal static void UpdateAll()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.target)
                {
                    tweens.Remove(tween);
                }
                else if (tween.createdFrame < Time.frameCount)
                {
                    if (tween.apply == null)
                    {
                        tween.apply = tween.begin();
                    }
                    tween.elapsed += Time.deltaTime;
                    // Frame lengths add up in double, so float rounding does not put the end a
                    // frame late.
                    if (tween.elapsed >= tween.duration - 1e-5)
                    {
                        tween.apply(1);
                        tweens.Remove(tween);
                    }
                    else
                    {
                        tween.apply(ValuePlugins.OutQuad((float)(tween.elapsed / tween.duration)));
                    }
                }
            }
        }
    }

    public class TweenDriver : MonoBehaviour
    {
        void Update()
        {
            Tweener.UpdateAll();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Start(target, duration, () =>
            {
                Vector3 from = target.position;
                return t => target.position = ValuePlugins.Lerp(from, endValue, t);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Start(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = ValuePlugins.Lerp(from, endValue, t);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Start(target, duration, () =>
            {
                float from = target.localPosition.x;
                return t => target.localPosition = new Vector3(ValuePlugins.Lerp(from, endValue, t, snapping), target.localPosition.y, target.localPosition.z);
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Start(target, duration, () =>
            {
                float from = target.localPosition.y;
                return t => target.localPosition = new Vector3(target.localPosition.x, ValuePlugins.Lerp(from, endValue, t, snapping), target.localPosition.z);
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Start(target, duration, () =>
            {
                Quaternion from = target.rotation;
                Quaternion to = Quaternion.Euler(endValue);
                return t => target.rotation = ValuePlugins.Lerp(from, to, t);
            });
        }
    }
}

namespace DG.Tweening.Plugins
{
    /// <summary>
    /// How the tweens ease and blend their values.
    /// </summary>
    public static class ValuePlugins
    {
        // DOTween's default ease.
        public static float OutQuad(float t)
        {
            return t * (2 - t);
        }

        public static float Lerp(float from, float to, float t, bool snapping)
        {
            float value = from + (to - from) * t;
            return snapping ? (float)Math.Round(value) : value;
        }

        public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            return from + (to - from) * t;
        }

        public static Quaternion Lerp(Quaternion from, Quaternion to, float t)
        {
            float sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0 ? -1 : 1;
            return Quaternion.Normalize(new Quaternion(
                from.x + (sign * to.x - from.x) * t,
                from.y + (sign * to.y - from.y) * t,
                from.z + (sign * to.z - from.z) * t,
                from.w + (sign * to.w - from.w) * t));
        }
    }
}
