// Stand-in for DOTween (DG.Tweening): real tweens with linear easing, advanced every frame by a
// hidden object of the engine stand-in, as DOTween's own updater is.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        private static readonly List<Tween> s_tweens = new List<Tween>();
        private readonly object m_target;
        private readonly float m_duration;
        private readonly System.Func<System.Action<float>> m_start;
        private System.Action<float> m_apply;
        private TweenCallback m_onComplete;
        private float m_delay, m_elapsed;
        private int m_loops = 1, m_loopsDone;
        private bool m_killed;

        /// <summary>start reads the start value when the tween begins, after its delay, and gives
        /// back what sets the value at a point from 0 to 1.</summary>
        internal Tween(object target, float duration, System.Func<System.Action<float>> start)
        {
            m_target = target;
            m_duration = duration;
            m_start = start;
            if (!Updater.s_instance)
                Updater.s_instance = new GameObject("[DOTween]").AddComponent<Updater>();
            s_tweens.Add(this);
        }

        public Tween SetDelay(float delay)
        {
            m_delay = delay;
            return this;
        }

        /// <summary>-1 loops forever; 0 or 1 plays once.</summary>
        public Tween SetLoops(int loops)
        {
            m_loops = loops;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            m_onComplete = action;
            return this;
        }

        private void Step(float deltaTime)
        {
            if (m_delay > 0f)
            {
                m_delay -= deltaTime;
                return;
            }
            m_apply ??= m_start();
            m_elapsed += deltaTime;
            if (m_elapsed < m_duration)
            {
                // Progress here is linear, elapsed over duration; real DOTween eases with OutQuad
                // unless SetEase says otherwise, so values partway through a tween differ from it.
                m_apply(m_elapsed / m_duration);
                return;
            }
            if (m_loops == -1 || ++m_loopsDone < m_loops)
            {
                m_elapsed = 0f;
                m_apply(0f);
                return;
            }
            Finish();
        }

        private void Finish()
        {
            m_apply ??= m_start();
            m_apply(1f);
            m_killed = true;
            s_tweens.Remove(this);
            m_onComplete?.Invoke();
        }

        internal static int Kill(object target, bool complete)
        {
            int killed = 0;
            foreach (Tween tween in s_tweens.ToArray())
            {
                if (tween.m_target != target || tween.m_killed)
                    continue;
                killed++;
                if (complete)
                {
                    tween.Finish();
                    continue;
                }
                tween.m_killed = true;
                s_tweens.Remove(tween);
            }
            return killed;
        }

        internal sealed class Updater : MonoBehaviour
        {
            internal static Updater s_instance;

            private void Update()
            {
                foreach (Tween tween in s_tweens.ToArray())
                    if (!tween.m_killed)
                        tween.Step(Time.deltaTime);
            }

            private void OnDestroy() => s_tweens.Clear();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Graphic target, float endValue, float duration) =>
            new Tween(target, duration, () =>
            {
                float from = target.color.a;
                return t => target.color = new Color(target.color.r, target.color.g, target.color.b, Mathf.Lerp(from, endValue, t));
            });

        public static Tween DOColor(this Graphic target, Color endValue, float duration) =>
            new Tween(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = Color.Lerp(from, endValue, t);
            });

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tween(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = Vector3.Lerp(from, endValue, t);
            });

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tween(target, duration, () =>
            {
                float from = target.localPosition.y;
                return t => target.localPosition = new Vector3(target.localPosition.x, Mathf.Lerp(from, endValue, t), target.localPosition.z);
            });

        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            new Tween(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = from + punch * Punch(t, vibrato, elasticity);
            });

        public static Tween DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            new Tween(target, duration, () =>
            {
                Vector3 from = target.rotation.eulerAngles;
                return t => target.rotation = Quaternion.Euler(from + punch * Punch(t, vibrato, elasticity));
            });

        public static Tween DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            new Tween(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return t => target.localPosition = from + punch * Punch(t, vibrato, elasticity);
            });

        public static int DOKill(this Component target, bool complete = false) => Tween.Kill(target, complete);

        /// <summary>A swing that dies away and is back at 0 at the end; elasticity scales the
        /// swings back past the start.</summary>
        private static float Punch(float t, int vibrato, float elasticity)
        {
            if (t >= 1f)
                return 0f;
            float swing = Mathf.Sin(t * vibrato * Mathf.PI) * (1f - t);
            return swing < 0f ? swing * elasticity : swing;
        }
    }
}
