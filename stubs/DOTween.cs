// Stand-in for the DOTween plug-in (DG.Tweening): DOMove and OnComplete only.
// The transform moves in a straight line over the duration in game time, one step a frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> active = new List<Tweener>();
        Transform target;
        Vector3 from, to;
        float duration, elapsed;
        TweenCallback onComplete;

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            this.to = to;
            this.duration = duration;
            from = target.position;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // A tween whose transform is destroyed is dropped without its callback.
        internal static void StepAll(float deltaTime)
        {
            foreach (var t in active.ToArray())
            {
                if (!t.target)
                {
                    active.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                if (t.elapsed < t.duration)
                {
                    t.target.position = t.from + (t.to - t.from) * (t.elapsed / t.duration);
                    continue;
                }
                t.target.position = t.to;
                active.Remove(t);
                if (t.onComplete != null) Engine.Call(t.onComplete.Target, t.onComplete.Method, null);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = new Tweener(target, endValue, duration);
            Tweener.active.Add(t);
            return t;
        }
    }
}
