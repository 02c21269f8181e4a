// Stand-in for the DOTween library: the tweens the game uses move their value to its end over the duration on the
// engine stand-in's frame loop, then call OnComplete.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration;
        internal float elapsed;
        internal UnityAction<float> apply;
        internal TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        internal static Tween Start(float duration, UnityAction<float> apply)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[Tweens]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            Tween tween = new Tween { duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                tween.elapsed += Time.deltaTime;
                float progress = tween.elapsed >= tween.duration ? 1f : tween.elapsed / tween.duration;
                tween.apply(progress);
                if (progress >= 1f)
                {
                    tweens.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return TweenRunner.Start(duration, p => target.localPosition = start + (endValue - start) * p);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return TweenRunner.Start(duration, p => target.localScale = start + (endValue - start) * p);
        }

        public static Tween DOFillAmount(this Image target, float endValue, float duration)
        {
            float start = target.fillAmount;
            return TweenRunner.Start(duration, p => target.fillAmount = start + (endValue - start) * p);
        }
    }
}
