// Stand-in for DOTween (a tweening package), not the package itself: Transform.DOMove and DOKill.
// A tween moves its transform from where it is when the tween starts to the target over the
// duration, on the engine stand-in's frames, then calls OnComplete.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from;
        internal Vector3 to;
        internal float duration;
        internal float elapsed;
        internal bool started;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        float Eased(float t)
        {
            // Unset takes the default ease, OutQuad.
            return ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t);
        }

        /// <summary>Moves one frame on; true once the tween is over.</summary>
        internal bool Step()
        {
            if (!target)
                return true;
            if (!started)
            {
                started = true;
                from = target.position;
            }
            elapsed += Time.deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            target.position = Vector3.Lerp(from, to, Eased(t));
            if (t < 1)
                return false;
            if (onComplete != null)
                onComplete();
            return true;
        }
    }

    /// <summary>Steps the tweens each frame from an object that survives scene loads.</summary>
    class TweenRunner : MonoBehaviour
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();
        static TweenRunner instance;

        internal static void Add(Tweener tween)
        {
            if (!instance)
            {
                var runner = new GameObject("[DOTween]");
                DontDestroyOnLoad(runner);
                instance = runner.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
                if (tweens.Contains(tween) && tween.Step())
                    tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tweener { target = target, to = endValue, duration = duration };
            TweenRunner.Add(tween);
            return tween;
        }

        /// <summary>Stops the transform's tweens where they are, without completing them.</summary>
        public static int DOKill(this Transform target)
        {
            return TweenRunner.tweens.RemoveAll(t => t.target == target);
        }
    }
}
