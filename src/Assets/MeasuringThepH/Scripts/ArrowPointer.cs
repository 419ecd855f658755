/*
 * Bobs the pointer up and down in an endless DOTween sequence while this component is enabled;
 * DestroyPointer finishes those tweens and hides the pointer.
 */
using UnityEngine;
using DG.Tweening;

namespace MeasuringThepH
{
    public class ArrowPointer : MonoBehaviour
    {
        public GameObject pointer;
        private void OnEnable()
        {
            pointer.transform.DOKill();
            Sequence arrow = DOTween.Sequence();
            // Both targets are taken from the position at enable time, so the pointer rises 0.03
            // and then drops to 0.03 below that start, one second each. SetTarget lets DOKill on
            // the transform stop the whole sequence.
            arrow.Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1)).Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1)).SetLoops(-1).SetTarget(pointer.transform);
        }

        public void DestroyPointer()
        {
            pointer.transform.DOKill(true);
            pointer.SetActive(false);
        }
    }
}
