/*
 * Tweens lightRotation once, scaling it to scaleValues and sliding it 0.12 units left along world
 * X. NextStep completes the current instruction and shows the go-next message.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace Atomic_spectrum
{
    public class LightEffect : MonoBehaviour
    {

        public GameObject lightRotation;

        public Vector3 scaleValues;
        /// <summary>
        /// The X target comes from the current position, so a second run would shift it another
        /// 0.12; isDone stops that.
        /// </summary>
        bool isDone;
        public void EditRotate()
        {
            if (!isDone)
            {
                lightRotation.transform.DOScale(scaleValues, 0.2f);
                lightRotation.transform.DOMoveX(lightRotation.transform.position.x - 0.12f, 0.5f);
                isDone = true;
            }
        }

        public void NextStep()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        }
    }
}
