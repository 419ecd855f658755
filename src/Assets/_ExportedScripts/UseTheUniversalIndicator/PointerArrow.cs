using UnityEngine;
using DG.Tweening;

namespace UseTheUniversalIndicator
{
    public class PointerArrow : MonoBehaviour
    {
        public GameObject pointer;

        void OnEnable()
        {
            DOTween.KillAll();
            Sequence seq = DOTween.Sequence();
            seq.Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1))
                .Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1));
            seq.SetLoops(-1);
        }

        public void DestroyPointer()
        {
            DOTween.KillAll(true);
            pointer.SetActive(false);
        }
    }
}
