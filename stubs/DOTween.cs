// Stand-in for DOTween (DG.Tweening): a small working replacement written from the game's callers,
// not the library's code. Tweens really move their values over simulated time, frame by frame with
// Time.deltaTime, and call OnComplete when they end. The game credits coins, diamonds, bombs and
// shop rewards inside OnComplete, so nothing completes early, late or never.
//
// - Every tween and sequence plays on its own from creation (autoplay); Play() changes nothing.
// - A tween appended or inserted into a sequence is driven by the sequence: it starts when the
//   sequence reaches its place and completes (OnComplete) when the sequence reaches that tween's
//   end time.
// - Start values are read when a tween starts, so a move appended after another move starts where
//   the first one ended.
// - Tweens that end on the same frame complete in the order they were started.
// - A hidden host object ("[DOTween]", kept across scenes) ticks all tweens in its Update. It is
//   created when needed, made again if it was destroyed, and drops every tween when it is destroyed.
// - Tweens keep running when their target object was destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutQuad, InOutQuad }

    public enum LoopType { Restart, Yoyo }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenHost.Add(s);
            return s;
        }
    }

    /// <summary>Base of tweeners and sequences: timing, loops, ease and the completion callback.</summary>
    public abstract class Tween
    {
        // Float sums of frame times may fall a hair short of a duration; this keeps a tween from
        // ending one frame late.
        internal const float Epsilon = 1e-5f;

        internal TweenCallback onComplete;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Unset;
        internal bool started, completed;
        internal Sequence owner;
        internal float position;        // start time inside the owning sequence
        internal double elapsed;

        /// <summary>Length of one loop.</summary>
        internal abstract float Duration { get; }

        /// <summary>Length of all loops (infinite for SetLoops(-1)).</summary>
        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : Duration * Math.Max(loops, 1); } }

        /// <summary>Moves the tween to the given time since its start; returns true when it has just completed.</summary>
        internal bool GoTo(double time)
        {
            if (completed) return false;
            if (!started)
            {
                started = true;
                OnStart();
            }
            elapsed = time;
            bool done = Duration <= 0 || elapsed + Epsilon >= FullDuration;
            Render(done ? FullDuration : elapsed, done);
            if (!done) return false;
            completed = true;
            return true;
        }

        internal abstract void OnStart();
        internal abstract void Render(double time, bool done);

        internal void FireComplete()
        {
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>A tween of one value from its start value to an end value.</summary>
    public sealed class Tweener : Tween
    {
        readonly float duration;
        readonly Action capture;
        readonly Action<float> apply;

        /// <param name="capture">Reads the start value when the tween starts.</param>
        /// <param name="apply">Sets the value for an eased progress (0 = start, 1 = end).</param>
        internal Tweener(float duration, Action capture, Action<float> apply)
        {
            this.duration = duration;
            this.capture = capture;
            this.apply = apply;
        }

        internal override float Duration { get { return duration; } }
        internal override void OnStart() { capture(); }

        internal override void Render(double time, bool done)
        {
            if (duration <= 0) { apply(1f); return; }
            int cycle;
            float t;
            if (done)
            {
                cycle = Math.Max(loops, 1) - 1;
                t = 1f;
            }
            else
            {
                cycle = (int)(time / duration);
                t = (float)((time - cycle * (double)duration) / duration);
            }
            if (loopType == LoopType.Yoyo && cycle % 2 == 1) t = 1f - t;
            apply(Eval(ease, t));
        }

        static float Eval(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t);   // Unset and OutQuad: DOTween's default ease
            }
        }
    }

    /// <summary>A timeline of tweens, each placed at a time; it lasts until its last tween ends.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        float duration;

        internal override float Duration { get { return duration; } }

        /// <summary>Places the tween at the sequence's current end.</summary>
        public Sequence Append(Tween t) { return Insert(duration, t); }

        /// <summary>Places the tween at the given time; it may run alongside others.</summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            if (t == null || t.owner != null || t == this) return this;
            TweenHost.Remove(t);
            t.owner = this;
            t.position = atPosition;
            // Kept in order of start time (stable), so a tween ends before a later one on the same
            // value reads its start value.
            int i = children.Count;
            while (i > 0 && children[i - 1].position > atPosition) i--;
            children.Insert(i, t);
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        internal override void OnStart() { }

        internal override void Render(double time, bool done)
        {
            foreach (Tween t in children)
            {
                if (t.completed) continue;
                double local = time - t.position;
                if (local < 0 && !done) continue;
                if (t.GoTo(done ? t.FullDuration : Math.Max(local, 0))) t.FireComplete();
            }
        }
    }

    /// <summary>Settings kept to give several tweens the same loops and ease with SetAs.</summary>
    public class TweenParams
    {
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Unset;

        /// <summary>Number of loops (-1 = without end), restarting from the start each time.</summary>
        public TweenParams SetLoops(int loops)
        {
            this.loops = loops;
            loopType = LoopType.Restart;
            return this;
        }

        public TweenParams SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>Number of loops (-1 = without end); Yoyo plays every other loop backwards.</summary>
        public static Tweener SetLoops(this Tweener t, int loops, LoopType loopType)
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static Tweener SetEase(this Tweener t, Ease ease)
        {
            t.ease = ease;
            return t;
        }

        public static Tweener SetAs(this Tweener t, TweenParams p)
        {
            t.loops = p.loops == 0 ? 1 : p.loops;
            t.loopType = p.loopType;
            t.ease = p.ease;
            return t;
        }

        /// <summary>Tweens play on their own from creation, so this only returns the tween.</summary>
        public static T Play<T>(this T t) where T : Tween { return t; }
    }

    public static class ShortcutExtensions
    {
        static readonly System.Random shakeRandom = new System.Random();

        static Tweener Make(float duration, Action capture, Action<float> apply)
        {
            var t = new Tweener(duration, capture, apply);
            TweenHost.Add(t);
            return t;
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float p, bool snapping)
        {
            Vector3 v = a + (b - a) * p;
            return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Make(duration, () => from = target.position, p => target.position = Lerp(from, endValue, p, snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Make(duration, () => from = target.localPosition, p => target.localPosition = Lerp(from, endValue, p, snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return Make(duration, () => from = target.localPosition.y, p =>
            {
                Vector3 v = target.localPosition;
                v.y = from + (endValue - from) * p;
                if (snapping) v.y = (float)Math.Round(v.y);
                target.localPosition = v;
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            Vector3 end = new Vector3(endValue, endValue, endValue);
            return Make(duration, () => from = target.localScale, p => target.localScale = Lerp(from, end, p, false));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0f;
            return Make(duration, () => from = target.alpha, p => target.alpha = from + (endValue - from) * p);
        }

        /// <summary>Shakes the local rotation around its start value, fading out, and ends back on it.</summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f)
        {
            Vector3 from = Vector3.zero;
            Vector3[] points = null;
            return Make(duration, () =>
            {
                from = target.localEulerAngles;
                points = ShakePoints(duration, strength, vibrato, randomness);
            }, p => target.localEulerAngles = from + Sample(points, p));
        }

        /// <summary>Shakes the local scale around its start value, fading out, and ends back on it.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f)
        {
            Vector3 from = Vector3.zero;
            Vector3[] points = null;
            return Make(duration, () =>
            {
                from = target.localScale;
                points = ShakePoints(duration, strength, vibrato, randomness);
            }, p => target.localScale = from + Sample(points, p));
        }

        // Offsets the shake passes through at even steps: about `vibrato` per second, swinging back
        // and forth, turned aside at random by up to `randomness` (as a share of 180 degrees),
        // shrinking to zero at the end. Its own random source leaves the game's random draws alone.
        static Vector3[] ShakePoints(float duration, float strength, int vibrato, float randomness)
        {
            int count = Math.Max(2, (int)Math.Ceiling(Math.Max(vibrato, 1) * Math.Max(duration, 0f)) + 1);
            var points = new Vector3[count + 1];
            float spread = Mathf.Clamp(randomness, 0f, 180f) / 180f;
            for (int i = 1; i < count; i++)
            {
                float swing = (i % 2 == 0 ? 1f : -1f) * strength * (1f - (float)i / count);
                points[i] = new Vector3(
                    swing * (1f - spread) + strength * spread * Rand() * (1f - (float)i / count),
                    swing * (1f - spread) + strength * spread * Rand() * (1f - (float)i / count),
                    swing * (1f - spread) + strength * spread * Rand() * (1f - (float)i / count));
            }
            return points;   // points[0] and points[count] stay zero: start and end on the start value
        }

        static float Rand() { return (float)(shakeRandom.NextDouble() * 2.0 - 1.0); }

        static Vector3 Sample(Vector3[] points, float p)
        {
            float x = Mathf.Clamp(p, 0f, 1f) * (points.Length - 1);
            int i = Math.Min((int)x, points.Length - 2);
            return points[i] + (points[i + 1] - points[i]) * (x - i);
        }
    }

    /// <summary>The hidden object whose Update ticks every running tween.</summary>
    internal sealed class TweenHost : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenHost host;

        internal static void Add(Tween t)
        {
            if (host == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                host = go.AddComponent<TweenHost>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        void Update()
        {
            float dt = Time.deltaTime;
            // Tweens made during this tick (in a callback) start on the next frame.
            foreach (Tween t in tweens.ToArray())
            {
                if (t.completed || t.owner != null) continue;
                if (t.GoTo(t.elapsed + dt)) t.FireComplete();
            }
            tweens.RemoveAll(t => t.completed);
        }

        void OnDestroy()
        {
            if (!ReferenceEquals(host, this)) return;
            tweens.Clear();
            host = null;
        }
    }
}
