// Small working replacement for DOTween (DG.Tweening): the move, scale, rotate, jump and fade tweens that
// the game starts, with the Linear, InBack and OutBack eases and delays. A DontDestroyOnLoad object made on
// first use advances them each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InBack,
        OutBack
    }

    public enum RotateMode
    {
        Fast
    }

    public class Tween
    {
        const float overshoot = 1.70158f;
        internal Object target;
        internal float duration, delay, elapsed;
        /// <summary>
        /// A tween given no SetEase runs linearly here, whereas DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease;
        // Called once the delay is over: reads the start value and returns what applies progress 0..1.
        internal Func<Action<float>> begin;
        Action<float> apply;

        public Tween SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        public Tween SetDelay(float value)
        {
            delay = value;
            return this;
        }

        // Advances the tween; false once it has ended or its target is gone.
        internal bool Step(float deltaTime)
        {
            if (!target)
            {
                return false;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return true;
            }
            apply = apply ?? begin();
            float k = duration > 0 ? (elapsed - delay) / duration : 1;
            apply(k >= 1 ? 1 : Eased(k));
            return k < 1;
        }

        float Eased(float k)
        {
            switch (ease)
            {
                case Ease.InBack:
                    return k * k * ((overshoot + 1) * k - overshoot);
                case Ease.OutBack:
                    k -= 1;
                    return 1 + k * k * ((overshoot + 1) * k + overshoot);
                default:
                    return k;
            }
        }

        internal static Vector3 Lerp(Vector3 from, Vector3 to, float k) => k == 1 ? to : from + (to - from) * k;
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        class Runner : MonoBehaviour
        {
            void Update() => tweens.RemoveAll(t => !t.Step(Time.deltaTime));
        }

        public static void Init()
        {
            if (!runner)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
        }

        internal static Tween Add(Object target, float duration, Func<Action<float>> begin)
        {
            Init();
            var t = new Tween { target = target, duration = duration, begin = begin };
            tweens.Add(t);
            return t;
        }
    }

    public static class TweenShortcuts
    {
        /// <summary>
        /// snapping is ignored in this stub; in DOTween, true rounds the tweened values to
        /// integers.
        /// </summary>
        public static Tween DOMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            DOTween.Add(t, duration, () =>
            {
                var from = t.position;
                return k => t.position = Tween.Lerp(from, to, k);
            });

        public static Tween DOScale(this Transform t, Vector3 to, float duration) =>
            DOTween.Add(t, duration, () =>
            {
                var from = t.localScale;
                return k => t.localScale = Tween.Lerp(from, to, k);
            });

        /// <summary>
        /// Euler angles are lerped straight, so going from 350 to 10 turns back through 180, unlike
        /// DOTween's Fast mode, which takes the shortest way round.
        /// </summary>
        public static Tween DORotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.Add(t, duration, () =>
            {
                var from = t.eulerAngles;
                return k => t.eulerAngles = Tween.Lerp(from, to, k);
            });

        // Rises jumpPower above the straight path at the middle of the jump.
        public static Tween DOJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            DOTween.Add(t, duration, () =>
            {
                var from = t.position;
                // numJumps is ignored and one arc is made, where DOTween makes numJumps jumps over
                // the duration.
                return k => t.position = Tween.Lerp(from, to, k) + new Vector3(0, jumpPower * 4 * k * (1 - k));
            });

        public static Tween DOFade(this SpriteRenderer r, float to, float duration) =>
            DOTween.Add(r, duration, () =>
            {
                float from = r.color.a;
                return k => r.color = new Color(r.color.r, r.color.g, r.color.b, k == 1 ? to : from + (to - from) * k);
            });
    }
}

namespace DG.Tweening.Plugins
{
}
