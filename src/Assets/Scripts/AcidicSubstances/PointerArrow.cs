/*
 * Bobs the pointer up and down by 0.03 units, one second each way, in an endless loop while
 * enabled; DestroyPointer stops it and hides it.
 */
using DG.Tweening;
using UnityEngine;

namespace AcidicSubstances
{
    public class PointerArrow : MonoBehaviour
    {
        public GameObject pointer;
        private void OnEnable()
        {
            pointer.transform.DOKill();
            // SetTarget ties the sequence to the transform, so the DOKill calls on the transform
            // also stop this loop.
            DOTween.Sequence().Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1)).
                Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1))
                .SetLoops(-1).SetTarget(pointer.transform);
        }
        public void DestroyPointer()
        {
            pointer.transform.DOKill(true);
            pointer.SetActive(false);
        }
    }
}
