// Replaces DOTween (namespace DG.Tweening), the tween library the scripts animate with: a small
// working replacement written from this project's calls, tweening on the engine stand-in's clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, Linear, OutBack, InOutBounce }

    public enum LoopType { Restart, Yoyo, Incremental }

    // Both modes add the angle to the current rotation.
    public enum RotateMode { WorldAxisAdd, LocalAxisAdd }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        static GameObject updater;

        internal Object target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Func<Vector3, Vector3> endOf;
        internal Func<Vector3, Vector3, float, Vector3> blend;
        internal float duration, delay, elapsed, last;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool paused, started;
        Vector3 start, end;

        internal Tween()
        {
            last = Time.time;
            running.Add(this);
            if (updater == null)
            {
                updater = new GameObject("[DOTween]");
                updater.AddComponent<TweenUpdater>();
                Object.DontDestroyOnLoad(updater);
            }
        }

        // Advances to the clock's time; false once the tween is over or its target is gone.
        internal bool Step()
        {
            float dt = Time.time - last;
            last = Time.time;
            if (target == null)
                return false;
            if (paused)
                return true;
            if (!started)
            {
                delay -= dt;
                if (delay > 0)
                    return true;
                // The start value is read when the tween starts, after its delay.
                started = true;
                start = getter();
                end = endOf(start);
                dt = -delay;
            }
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops;
            int loop = done ? loops - 1 : (int)(elapsed / duration);
            float p = done ? 1 : elapsed / duration - loop;
            Vector3 from = loopType == LoopType.Incremental ? start + (end - start) * loop : start;
            Vector3 to = loopType == LoopType.Incremental && loop > 0 ? from + (end - start) : end;
            float e = Eval(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p);
            setter(blend != null ? blend(from, to, e) : e >= 1 ? to : from + (to - from) * e);
            if (done && onComplete != null)
                onComplete();
            return !done;
        }

        float Eval(float p)
        {
            if (p <= 0 || p >= 1)
                return p <= 0 ? 0 : 1;
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.OutBack:
                    return 1 + 2.70158f * (p - 1) * (p - 1) * (p - 1) + 1.70158f * (p - 1) * (p - 1);
                case Ease.InOutBounce:
                    return p < 0.5f ? (1 - Bounce(1 - 2 * p)) / 2 : (1 + Bounce(2 * p - 1)) / 2;
                default:
                    return 1 - (1 - p) * (1 - p);
            }
        }

        static float Bounce(float p)
        {
            const float n = 7.5625f, d = 2.75f;
            if (p < 1 / d)
                return n * p * p;
            if (p < 2 / d)
                return n * (p -= 1.5f / d) * p + 0.75f;
            if (p < 2.5 / d)
                return n * (p -= 2.25f / d) * p + 0.9375f;
            return n * (p -= 2.625f / d) * p + 0.984375f;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Object target, float duration, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> endOf)
        {
            this.target = target;
            this.duration = duration;
            this.getter = getter;
            this.setter = setter;
            this.endOf = endOf;
        }
    }

    class TweenUpdater : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween t in Tween.running.ToList())
                if (!t.Step())
                    Tween.running.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => target.position, v => target.position = v, s => endValue);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Single(target, duration, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Single(target, duration, () => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue);
        }

        /// <summary>
        /// The snapping argument is ignored here, in this method and in DOLocalMoveX and
        /// DOLocalMoveY; in DOTween, true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () => target.localPosition, v => target.localPosition = v, s => endValue);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Single(target, duration, () => target.localPosition.x, x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Single(target, duration, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => target.localScale, v => target.localScale = v, s => endValue);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, duration, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), s => s + endValue);
        }

        // Shakes about the start, less and less, and ends there.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping = false)
        {
            // The vibrato, randomness and snapping arguments are ignored here: every frame picks a
            // fresh random direction in the XY plane. In DOTween, vibrato sets how many shakes
            // there are and randomness sets how much each shake's direction varies.
            System.Random random = new System.Random();
            Tweener t = new Tweener(target, duration, () => target.position, v => target.position = v, s => s);
            t.blend = (from, to, e) =>
            {
                double angle = random.NextDouble() * 2 * Math.PI;
                return from + new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0) * (strength * (1 - e));
            };
            return t;
        }

        // Arcs of jumpPower above the straight way, numJumps of them, ending at endValue.
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            // DOTween's DOLocalJump returns a Sequence rather than a Tweener, and also takes a
            // snapping argument that this stub lacks.
            Tweener t = target.DOLocalMove(endValue, duration);
            t.blend = (from, to, e) => from + (to - from) * e + new Vector3(0, jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * e)), 0);
            return t;
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Single(target, duration, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue);
        }

        /// <summary>
        /// DOTween's DOPause and DOPlay return the number of tweens they paused or played; these
        /// return nothing.
        /// </summary>
        public static void DOPause(this Transform target) { SetPaused(target, true); }

        public static void DOPlay(this Transform target) { SetPaused(target, false); }

        static void SetPaused(Transform target, bool paused)
        {
            foreach (Tween t in Tween.running.Where(t => t.target == target))
                t.paused = paused;
        }

        // Tweens one value, leaving the others to other tweens.
        static Tweener Single(Object target, float duration, Func<float> get, Action<float> set, float endValue)
        {
            return new Tweener(target, duration, () => new Vector3(get(), 0, 0), v => set(v.x), s => new Vector3(endValue, 0, 0));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // A tween given no ease eases OutQuad.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // -1 loops for ever.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        // Called after the last loop.
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
