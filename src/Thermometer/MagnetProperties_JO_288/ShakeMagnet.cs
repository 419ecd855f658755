/*
 * Shakes the object by tweening its rotation between two target orientations and completes one
 * instruction step per finished shake. Step switching is disabled while the tween sequence runs
 * and enabled again when it completes.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace MagnetProperties_JO_288
{
    public class ShakeMagnet : MonoBehaviour
    {
        [SerializeField]
        private Transform[] posToRotate;
        [SerializeField]
        private int[] stepIndex;
        [SerializeField]
        private float speed;
        int currentIndex;
        bool isPlay;
        public void RotateAnimation()
        {
            // isPlay drops any call made while a shake is running.
            if(isPlay)
            {
                return;
            }
            isPlay = true;
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
                EventsManager.instance.DisableSwitchStepsOrder1();

            }
            // Four tweens of speed seconds each go to target 0, target 1, target 0, then target 1,
            // so the object ends at target 1.
            DOTween.Sequence()
            .Append(transform.DORotate(posToRotate[0].transform.eulerAngles, speed))
            .Append(transform.DORotate(posToRotate[1].transform.eulerAngles, speed))
            .Append(transform.DORotate(posToRotate[0].transform.eulerAngles, speed))
            .Append(transform.DORotate(posToRotate[1].transform.eulerAngles, speed))
            .OnComplete(() =>
            {
                isPlay = false;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex[currentIndex]);
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                    EventsManager.instance.EnableSwitchStepsOrder1();

                }
                // currentIndex stops at the last entry, so with stepIndex {3, 5} the first shake
                // completes step 3 and every later shake completes step 5.
                if (currentIndex < stepIndex.Length - 1)
                    currentIndex++;
            });
        }

    }
}
