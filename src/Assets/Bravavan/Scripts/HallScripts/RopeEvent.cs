/*
 * Swings this object between the angles of posToRotate[0] and posToRotate[1] twice. Four DOTween
 * tweens of speed seconds each take 4 × speed seconds in total. When the swing finishes, the next
 * entry of stepIndex is marked complete. Step switching is disabled during the swing.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace Electrical_attraction_and_repulsion
{
    public class RopeEvent : MonoBehaviour
    {
        [SerializeField]
        Transform[] posToRotate;
        [SerializeField]
        int[] stepIndex;
        [SerializeField]
        float speed;
        int currentIndex;
        bool isPlay;

        public void RotateAnimation()
        {
            // isPlay stops a second sequence from starting while one is running.
            if (isPlay)
                return;
            isPlay = true;
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            DOTween.Sequence().
                Append(transform.DORotate(posToRotate[0].transform.eulerAngles, speed)).
                Append(transform.DORotate(posToRotate[1].transform.eulerAngles, speed)).
                Append(transform.DORotate(posToRotate[0].transform.eulerAngles, speed)).
                Append(transform.DORotate(posToRotate[1].transform.eulerAngles, speed))
                .OnComplete(() =>
                {
                    isPlay = false;
                    StepsOrderTemplate.instance.SetStepCompleted(stepIndex[currentIndex]);

                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder1();
                    }
                    // currentIndex stops at the last entry. With stepIndex {3, 4}, calls complete
                    // 3, then 4, then 4 again.
                    if (currentIndex < stepIndex.Length - 1)
                    {
                        currentIndex = ++currentIndex;
                    }

                });



        }
    }
}
