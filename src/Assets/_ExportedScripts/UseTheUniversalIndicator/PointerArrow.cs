/*
 * Bobs the pointer with an endless DOTween sequence started on each enable: one second up to 0.03
 * above its starting Y, then one second to 0.03 below it. Earlier tweens on the pointer are killed
 * first so sequences don't stack. DestroyPointer kills the tweens and hides the pointer.
 */
using UnityEngine;
using DG.Tweening;

namespace UseTheUniversalIndicator
{
    public class PointerArrow : MonoBehaviour
    {
        public GameObject pointer;

        void OnEnable()
        {
            pointer.transform.DOKill();
            Sequence seq = DOTween.Sequence();
            seq.Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1))
                .Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1));
            seq.SetLoops(-1).SetTarget(pointer.transform);
        }

        public void DestroyPointer()
        {
            pointer.transform.DOKill(true);
            pointer.SetActive(false);
        }
    }
}
