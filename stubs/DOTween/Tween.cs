// Stand-in for DOTween (DG.Tweening): transform tweens advanced each frame in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>OutQuad is DOTween's default ease.</summary>
    public enum Ease
    {
        /// <summary>
        /// Only four eases exist in this stub, where DOTween offers many more.
        /// </summary>
        Linear,
        OutQuad,
        OutQuart,
        OutBack
    }

    public class Tweener
    {
        readonly Transform m_Target;
        readonly Func<Vector3> m_Get;
        readonly Action<Vector3> m_Set;
        readonly Vector3 m_End;
        readonly float m_Duration;
        readonly int m_Frame;
        float m_Delay;
        float m_Elapsed;
        bool m_Moving;
        Vector3 m_Start;
        Ease m_Ease = Ease.OutQuad;

        /// <summary>Plays by itself from the next frame on.</summary>
        internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            m_Target = target;
            m_Get = get;
            m_Set = set;
            m_End = end;
            m_Duration = duration;
            m_Frame = Time.frameCount;
            TweenUpdater.Add(this);
        }

        public Tweener SetDelay(float delay) { m_Delay = delay; return this; }
        public Tweener SetEase(Ease ease) { m_Ease = ease; return this; }
        /// <summary>
        /// Play does nothing in this stub, since every tween starts on its own and cannot be
        /// paused; in DOTween it starts or resumes a paused tween.
        /// </summary>
        public Tweener Play() { return this; }

        /// <summary>False once done or its target is gone.</summary>
        internal bool Advance(float deltaTime)
        {
            if (!m_Target) return false;
            if (Time.frameCount == m_Frame) return true;
            m_Elapsed += deltaTime;
            if (m_Elapsed < m_Delay) return true;
            if (!m_Moving)
            {
                m_Moving = true;
                m_Start = m_Get();
            }
            float t = m_Duration <= 0f ? 1f : (m_Elapsed - m_Delay) / m_Duration;
            m_Set(t >= 1f ? m_End : Vector3.LerpUnclamped(m_Start, m_End, ease(t)));
            return t < 1f;
        }

        float ease(float t)
        {
            switch (m_Ease)
            {
                case Ease.OutQuad:
                    return 1f - (1f - t) * (1f - t);
                case Ease.OutQuart:
                    return 1f - (float)Math.Pow(1f - t, 4);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default:
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Moves localPosition.x only.</summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localPosition,
                v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z),
                new Vector3(endValue, 0f, 0f), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }
    }

    /// <summary>The hidden object, kept across scenes, that advances every tween.</summary>
    internal sealed class TweenUpdater : MonoBehaviour
    {
        static readonly List<Tweener> s_Tweens = new List<Tweener>();
        static TweenUpdater s_Instance;

        internal static void Add(Tweener tween)
        {
            if (!s_Instance)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<TweenUpdater>();
            }
            s_Tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tweener tween in s_Tweens.ToArray())
            {
                if (!tween.Advance(Time.deltaTime))
                {
                    s_Tweens.Remove(tween);
                }
            }
        }
    }
}
