/*
 * Bobs its object up and down endlessly with DOTween.
 */
using UnityEngine;
using DG.Tweening;

namespace Template
{
    public class MoveHand : MonoBehaviour
    {
        [SerializeField] private float yPos = 0.2f;
        [SerializeField] private float endTime = 3f;
        [SerializeField] private bool canPlayAuto;



        private void Start()
        {
            if (canPlayAuto)
            {
                PlayAnimation();
            }
        }
        public void PlayAnimation()
        {
            // Tweens targeted at this are killed first so repeated calls don't stack; both targets
            // come from the start y, so y 1 goes to 1.2, then 0.8, mirrored on each loop.
            DOTween.Kill(this);
            DOTween.Sequence().Append(transform.DOMoveY(transform.transform.position.y + yPos, endTime))
            .Append(transform.DOMoveY(transform.position.y - yPos, endTime)).SetLoops(-1, LoopType.Yoyo).SetTarget(this);
        }
    }
}
