/*
 * Moves and turns this object to the pose of finalPos over duration seconds, when it is clicked or
 * when MoveTo is called, and fires endMove at once. It also starts a CorotinePause built with
 * waitTimeAfterEndMove and AfterTime, which fires endMoveAfterWaitTime.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Movement
{
    public class FullMoveToPoint : MonoBehaviour
    {
        public float duration = 0.7f;
        public UnityEvent endMove;
        public UnityEvent endMoveAfterWaitTime;
        public GameObject finalPos;
        public float waitTimeAfterEndMove;
        CorotinePause corotinePause;
        bool isFocus = false;

        private void Start()
        {
            if(corotinePause == null)
                corotinePause = new CorotinePause(waitTimeAfterEndMove, AfterTime);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void OnMouseUp()
        {
            MoveTo();
        }

        public void MoveTo()
        {
            // isFocus is set below and never cleared in this class, so after the first move every
            // later call returns at once.
            if (DOTween.IsTweening(this) || isFocus) return;

            if(EventsManager.instance) EventsManager.instance.DisableSwitchStepsOrder();
           

            transform.DOMove(finalPos.transform.position, duration);
            transform.DORotate(finalPos.transform.rotation.eulerAngles, duration);
            isFocus = true;
            endMove.Invoke();

            // Covers a call to MoveTo before Start has run, when corotinePause would still be
            // null.
            if (corotinePause == null)
                corotinePause = new CorotinePause(waitTimeAfterEndMove, AfterTime);
            corotinePause.StartCorotinePause();
        }

        void AfterTime()
        {
            endMoveAfterWaitTime.Invoke();
        }
    }
}
