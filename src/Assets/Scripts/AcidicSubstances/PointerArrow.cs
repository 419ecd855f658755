using DG.Tweening;
using UnityEngine;

namespace AcidicSubstances
{
    public class PointerArrow : MonoBehaviour
    {
        public GameObject pointer;
        private void OnEnable()
        {
            DOTween.KillAll();
            DOTween.Sequence().Append(pointer.transform.DOMoveY(pointer.transform.position.y + 0.03f, 1)).
                Append(pointer.transform.DOMoveY(pointer.transform.position.y - 0.03f, 1))
                .SetLoops(-1);
        }
        public void DestroyPointer()
        {
            DOTween.KillAll(true);
            pointer.SetActive(false);
        }
    }
}
