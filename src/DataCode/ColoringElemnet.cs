/*
 * Tweens this object's material colour to color with DOTween; one overload reports completion
 * through onCompleteColoring, the other replaces the duration after killing other tweens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class ColoringElemnet : MonoBehaviour
    {
        Renderer renderer;
        public Color color;
        public float time;
        public UnityEvent onCompleteColoring;
        private void Awake()
        {
            renderer = GetComponent<Renderer>();
        }
        public void Coloring()
        {
            renderer.material.DOColor(color, time).OnComplete(() =>
            {
                onCompleteColoring.Invoke();
            });
        }
        public void Coloring(float time)
        {
            // KillAll stops every active DOTween tween, not only this object's, and this overload
            // never invokes onCompleteColoring.
            DOTween.KillAll();
            this.time = time;
            renderer.material.DOColor(color, time);
        }
    }
}
