/*
 * Places the thermometer in a tube when it touches one. It moves the thermometer above the tube,
 * switches off dragging, repositioning and drag rotation, fires the tube's camera event and
 * disables the other tubes' colliders. EndBlock then holds it for timeReturn seconds, restores
 * control and fires ExitCamera. After one more second it re-enables the tube colliders and step
 * switching, then completes the step if all three tubes are done, or else shows the robot message.
 * Pause and resume events stop EndBlock and restart it from the saved remaining time.
 */
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithWater
{
    public class thermometerCamera : MonoBehaviour
    {

        /// <summary>
        /// Height above the tube's position where the thermometer is placed.
        /// </summary>
        public float offcetY;

        public float timeReturn;
        public string messageRobot;
        public GameObject tube1;
        public UnityEvent tube1Camera;
        public GameObject tube2;
        public UnityEvent tube2Camera;
        public GameObject tube3;
        public UnityEvent tube3Camera;


        public UnityEvent ExitCamera;
        private Template.RotateWhenDrag rotateWhenDrag;
        private DragGameObject dragGameObject;
        private RepostionObject repostionObject;

        /// <summary>
        /// Each flag marks a tube already measured, so each tube starts a measurement only once.
        /// </summary>
        private bool t1 = false,t2 = false,t3=false;

        #region Invincibility

        private float invincibleTimeLeft;
        /// <summary>
        /// This field and timeBeforPause1 hold the time left in EndBlock's two waits, saved every
        /// frame so a restart after a pause resumes rather than starting over.
        /// </summary>
        private float timeBeforPause;
        private float timeBeforPause1;

        #endregion

        private void Awake()
        {
            rotateWhenDrag = GetComponent<Template.RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        void Start()
        {
                EventsManager.psuseExp += StopCortine;
                EventsManager.resumExp += PlayCortine;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }


        /// <summary>
        /// True while EndBlock is running.
        /// </summary>
        bool cortineIsPlay;
        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(EndBlock());
            }
        }
        private void StopCortine()
        {
            // StopAllCoroutines leaves cortineIsPlay set, which is what lets the resume event
            // restart EndBlock.
            StopAllCoroutines();
        }

        private void OnTriggerEnter(Collider other)
        {

            // Called on every trigger entry, before any tube check.
            InteractionTools.instance.ActiveAll();
            if(other.gameObject == tube1)
            {
                if (t1)
                    return;

                t1 = true;
                StartThermo(tube1);
                tube1Camera.Invoke();

                tube2.GetComponent<BoxCollider>().enabled = false;
                tube3.GetComponent<BoxCollider>().enabled = false;
            }

            if (other.gameObject == tube2)
            {
                if (t2)
                    return;

                t2 = true;
                StartThermo(tube2);
                tube2Camera.Invoke();

                tube1.GetComponent<BoxCollider>().enabled = false;
                tube3.GetComponent<BoxCollider>().enabled = false;
            }

            if (other.gameObject == tube3)
            {
                if (t3)
                    return;

                t3 = true;
                StartThermo(tube3);
                tube3Camera.Invoke();

                tube1.GetComponent<BoxCollider>().enabled = false;
                tube2.GetComponent<BoxCollider>().enabled = false;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            ExitCamera.Invoke();
        }

        public void StartThermo(GameObject tube)
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            rotateWhenDrag.enabled = false; 
            transform.position = tube.transform.position + new Vector3(0f, offcetY, 0f);
            timeBeforPause = timeReturn;
            timeBeforPause1 = 1f;
            // For example, with timeReturn 5 the thermometer is held for 5 s, released, and the
            // tubes accept it again 1 s later.
            StartCoroutine(EndBlock());
        }

        private IEnumerator EndBlock()
        {
            cortineIsPlay = true;
            if(timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    // If a pause stops the coroutine after 2 s of 5, about 3 s is saved here, and
                    // the restarted EndBlock waits only that long.
                    timeBeforPause = invincibleTimeLeft;
                    // The condition holds throughout, since the loop runs only while the time left
                    // is positive.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }

                rotateWhenDrag.enabled = true;
                dragGameObject.blockDrag = false;
                repostionObject.activeRepostion = true;
                ExitCamera.Invoke();
            }


            if (timeBeforPause1 > 0f)
            {
                invincibleTimeLeft = timeBeforPause1;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause1 = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }

                tube1.GetComponent<BoxCollider>().enabled = true;
                tube2.GetComponent<BoxCollider>().enabled = true;
                tube3.GetComponent<BoxCollider>().enabled = true;

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
                // The step completes only after all three tubes are done; otherwise the robot
                // message shows for 3 s.
                if(t1 && t2 && t3)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                    cortineIsPlay = false;
                    yield break;
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWithSize(messageRobot, false, 3f, MessageSize.Mid);
                }
                
                

            }
            cortineIsPlay = false;
        }

    }
}
