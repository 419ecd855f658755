/*
 * Locks the dragged bowl into place once it is lifted above a height threshold, then plays three
 * fills one after another and completes the current step. CheckY is the entry point. Each call
 * pins the local z to zAxis, and once the world y passes yAxis it stops the drag, snaps the bowl
 * to pointReposition and starts GoStartMix. The done flag stops the fill sequence from running
 * more than once. Step switching in EventsManager stays off from the moment the bowl locks until
 * the third fill ends.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace AirMassJO249
{
    public class EventMiddleBowl : MonoBehaviour
    {

        public float yAxis;
        public float zAxis;
        public FillingSolotion mix1;
        public FillingSolotion mix2;
        public FillingSolotion mix3;
        public GameObject firstSolotion;
        public GameObject SecoundSolotion;
        public Transform pointReposition;
        public int stepIndex;
        public UnityEvent startMix;

        private bool done;
        private BoxCollider boxCollider;
        private DragGameObject dragGame;
        private RepostionObject repostionObject;

        void Awake()
        {
            boxCollider = GetComponent<BoxCollider>();
            dragGame = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        public void CheckY()
        {
            // The z clamp runs on every call, whether or not the height threshold has been
            // crossed.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zAxis);
            if (transform.position.y > yAxis)
            {
                if (EventsManager.instance)
                {
                    // Step switching is turned back on only at the end of GoStartMix, after all
                    // three fills.
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }

                boxCollider.enabled = false;

                // to stop drag
                dragGame.blockDrag = true;
                // OnMouseUp is called directly to end the drag that is in progress, since
                // blockDrag alone is not enough to stop it.
                dragGame.OnMouseUp();

                // to up and rotate 
                transform.rotation = pointReposition.rotation;
                repostionObject.SetInitPostion(pointReposition);
                repostionObject.enabled = true;


                startMix.Invoke();
                // If CheckY crosses the threshold again, startMix still fires, but the done check
                // at the start of GoStartMix makes the second coroutine exit at once.
                StartCoroutine(GoStartMix());
            }
        }
        IEnumerator GoStartMix()
        {
            // done is set before the first yield, so a second coroutine started in the same frame
            // also stops here.
            if (done) yield break;

            firstSolotion.SetActive(false);
            SecoundSolotion.SetActive(false);
            done = true;

            // first mix
            mix1.gameObject.SetActive(true);
            mix1.Increase(100f);
            // The coroutine waits frame by frame until mix1 clears shouldIncrease, and only then
            // moves on to the next fill.
            yield return new WaitUntil(() => !mix1.shouldIncrease);

            // second mix
            mix2.gameObject.SetActive(true);
            // The next mix is shown before the previous one is hidden, so no frame shows neither
            // of them.
            mix1.gameObject.SetActive(false);
            mix2.Increase(100f);
            yield return new WaitUntil(() => !mix2.shouldIncrease);

            // thrid mix
            mix3.gameObject.SetActive(true);
            mix2.gameObject.SetActive(false);
            mix3.Increase(100f);
            yield return new WaitUntil(() => !mix3.shouldIncrease);

            // The step is completed only after all three waits have ended.
            StepsOrderTemplate.instance.SetStepCompleted();

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }

    }
}
