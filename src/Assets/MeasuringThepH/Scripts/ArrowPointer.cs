using UnityEngine;
using DG.Tweening;

namespace MeasuringThepH
{
    public class ArrowPointer : MonoBehaviour
    {
        public GameObject pointer;
        private void OnEnable()
        {
            DOTween.KillAll();
            Sequence arrow = DOTween.Sequence();
            arrow.Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1)).Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1)).SetLoops(-1);
        }

        public void DestroyPointer()
        {
            DOTween.KillAll(true);
            pointer.SetActive(false);
        }
    }
}
