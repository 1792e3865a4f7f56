// Stand-in for DOTween: linear tweens that the engine stand-in's step loop advances in scaled game time.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum RotateMode { LocalAxisAdd }

    public static class DOTween
    {
        /// <summary>
        /// Tweens here ease linearly and return nothing, unlike DOTween, where tweens default to an
        /// OutQuad ease and return a Tweener.
        /// </summary>
        public static void To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = getter();
            Engine.AddTween(null, duration, p => setter(Lerp(from, endValue, p)));
        }

        internal static float Lerp(float a, float b, float p) => a + (b - a) * p;
    }

    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform t, Vector3 endValue, float duration)
        {
            var from = t.position;
            Engine.AddTween(t, duration, p => t.position = Vector3.Lerp(from, endValue, p));
        }

        public static void DOMoveX(this Transform t, float endValue, float duration)
        {
            var from = t.position.x;
            Engine.AddTween(t, duration, p => t.position = new Vector3(DOTween.Lerp(from, endValue, p), t.position.y, t.position.z));
        }

        public static void DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            var from = t.localPosition;
            Engine.AddTween(t, duration, p => t.localPosition = Vector3.Lerp(from, endValue, p));
        }

        public static void DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            var from = t.localPosition.y;
            Engine.AddTween(t, duration, p => t.localPosition.y = DOTween.Lerp(from, endValue, p));
        }

        public static void DOLocalMoveZ(this Transform t, float endValue, float duration)
        {
            var from = t.localPosition.z;
            Engine.AddTween(t, duration, p => t.localPosition.z = DOTween.Lerp(from, endValue, p));
        }

        public static void DOScale(this Transform t, Vector3 endValue, float duration)
        {
            var from = t.localScale;
            Engine.AddTween(t, duration, p => t.localScale = Vector3.Lerp(from, endValue, p));
        }

        public static void DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            var from = t.localRotation;
            Engine.AddTween(t, duration, p => t.localRotation = from * Quaternion.Euler(endValue * p));
        }

        public static void DOSizeDelta(this RectTransform t, Vector2 endValue, float duration)
        {
            var from = t.sizeDelta;
            Engine.AddTween(t, duration, p => t.sizeDelta = new Vector2(DOTween.Lerp(from.x, endValue.x, p), DOTween.Lerp(from.y, endValue.y, p)));
        }

        public static void DOAnchorPosY(this RectTransform t, float endValue, float duration)
        {
            var from = t.anchoredPosition.y;
            Engine.AddTween(t, duration, p => t.anchoredPosition.y = DOTween.Lerp(from, endValue, p));
        }

        public static void DOFade(this Graphic g, float endValue, float duration)
        {
            var from = g.color.a;
            Engine.AddTween(g, duration, p => g.color.a = DOTween.Lerp(from, endValue, p));
        }
    }
}
