/*
 * Swings targetObject while the current step equals stepIndex and the RodEvent on the same object
 * has finished its first phase. Entering leftObject or rightObject turns targetObject toward that
 * side over 2 seconds. A later trigger exit turns it back to init, completes the instruction,
 * shows a notice, re-enables step switching and resets the reposition point to initPostion.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Template;
namespace Electrical_attraction_and_repulsion
{
    public class RotateValues : MonoBehaviour
    {
        public GameObject targetObject;
        public GameObject leftObject;
        public GameObject rightObject;
        public Transform leftTarget;
        public Transform rightTarget;
        public Transform init;
        public int stepIndex;
        bool isRotate;
        bool isClose;
        public bool IsRotate { get => isRotate; set => isRotate = value; }

        RepostionObject repostionObject;
        public Transform initPostion;
        void Start()
        {
            repostionObject = GetComponent<RepostionObject>();
        }
        private void OnTriggerEnter(Collider other)
        {
            // Needs a RodEvent on the same object. Names are compared, so any collider whose name
            // matches counts.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && GetComponent<RodEvent>().OneTime)
            {
                if (other.gameObject.name == leftObject.name)
                {
                    // Only x comes from the target. y and z are fixed at -180 and 90 in local
                    // space.
                    targetObject.transform.DOLocalRotate(new Vector3(leftTarget.rotation.eulerAngles.x, -180, 90), 2);
                    isClose = true;

                }
                else if (other.gameObject.name == rightObject.name)
                {
                    targetObject.transform.DOLocalRotate(new Vector3(rightTarget.rotation.eulerAngles.x, -180, 90), 2);
                    isClose = true;
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (GetComponent<RodEvent>().OneTime)
                {
                    // isClose is set on a left or right contact and is not cleared here.
                    if (isClose)
                    {
                        // The return uses init's world-space angles, while the swing used local
                        // angles.
                        targetObject.transform.DORotate(init.eulerAngles, 2);
                        ListInstructionsManager.instance.SetComplete();
                        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                        if (EventsManager.instance)
                        {
                            EventsManager.instance.EnableSwitchStepsOrder();
                        }
                        repostionObject.SetInitPostion(initPostion);
                    }
                }
            }
        }
    }
}
