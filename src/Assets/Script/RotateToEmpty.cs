/*
 * Rotates and moves this object into a configured pose when it touches one of several named
 * objects, then counts down and runs end events. OnTriggerEnter picks the first OtherObjects entry
 * whose otherName matches the touching object's name. It tweens this object to that entry's
 * rotation and position and starts one of two countdown coroutines, chosen by shouldEndrotate.
 * Both coroutines write the remaining seconds back into timeBeforPause every frame, so after the
 * pause event stops all coroutines, Resume can restart the same coroutine where it stopped.
 * currentIndex links the trigger to every later reset, event and context-menu call.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    /// <summary>
    /// Per-target settings. otherName is compared with the touching object's name, and isFill must
    /// be true for the entry to react. shouldEndrotate selects EndEmpty, which counts timeToEmpty
    /// seconds and then resets, or EndEmptyWithoutRepostion, which counts timeToApplyevent seconds
    /// and then invokes endOperation only.
    /// </summary>
    [System.Serializable]
   public class OtherObjects
    {
        public string otherName;
        public bool shouldEndrotate = true;
        public Quaternion rotateAngle;
        /// <summary>
        /// Rotation that ResetRotation snaps back to when EndEmpty finishes.
        /// </summary>
        public Quaternion initRotation;
        public FillItem fillItem;
        public float timeToEmpty;
        public bool isFill = true;
        public Transform posEmpty;
        public float durationTimeToSetPostion;
        public float rotationDuration;

        public  UnityEvent startFill;
        public  UnityEvent endFill;
        [Header("after end Fill without Repostion Object")]
        public float timeToApplyevent;
        public  UnityEvent endOperation;
    }
    public class RotateToEmpty : MonoBehaviour
    {
        /// <summary>
        /// Component-wide gate checked alongside each entry's own isFill; when false, no entry
        /// reacts.
        /// </summary>
        public bool isFill=true;
        /// <summary>
        /// When false, EndEmpty leaves dragging blocked after it finishes.
        /// </summary>
        public bool unBlockDrag = true;
        public OtherObjects[] otherObjects;
        RotateWhenDrag rotateWhenDrag;
        DragGameObject drag;
        RepostionObject repostionObject;
        /// <summary>
        /// Index of the entry that last triggered; ResumRotate, ResetRotation, SetRotation and both
        /// coroutines reach the entry through it.
        /// </summary>
        public int currentIndex;
        public bool IsFill { get => isFill; set => isFill = value; }
        /// <summary>
        /// Set when a pour starts, and further trigger contacts are ignored while it is true; in
        /// this file only EndEmpty clears it.
        /// </summary>
        public bool isRotateNow;
        public bool IsRotateNow { get => isRotateNow; set => isRotateNow = value; }

        public UnityEvent startFill;
        public UnityEvent endFill;

        /// <summary>
        /// Seconds still to count down, rewritten every frame by the running coroutine. For
        /// example, with timeToEmpty 3 and a pause after about 1 second, the resumed run continues
        /// with about 2 seconds left.
        /// </summary>
        private float timeBeforPause;
        /// <summary>
        /// True from a coroutine's start until it reaches its end. StopAllCoroutines leaves it
        /// true, and that is what tells Resume to restart.
        /// </summary>
        private bool cortineIsPlay;
        private float invincibleTimeLeft;
        #region event
        private void Awake()
        {
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            drag = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }
        private void Start()
        {
            // Paired with the removals in OnDestroy, so the handlers stay registered only for this
            // component's lifetime.
            EventsManager.psuseExp += Paused;
            EventsManager.resumExp += Resume;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= Paused;
            EventsManager.resumExp -= Resume;
        }
        private void Paused()
        {
            // Halts the countdown coroutine; the DOTween tweens started in OnTriggerEnter are not
            // coroutines and keep running.
            StopAllCoroutines();
        }
        private void Resume()
        {
            // Restarts only if a countdown was cut off mid-way, continuing from the time left in
            // timeBeforPause.
            if (cortineIsPlay)
            {
                ResumRotate();
            }
        }
        #endregion
        private void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < otherObjects.Length; i++)
            {
                // All four conditions must hold: a matching name, the entry enabled, no pour in
                // progress, and the component enabled for filling.
                if (other.gameObject.name == otherObjects[i].otherName && otherObjects[i].isFill && !IsRotateNow &&isFill)
                {
                    if (InteractionTools.instance)
                    {
                        InteractionTools.instance.ActiveAll();
                    }
                   if(EventsManager.instance)
                    { 
                    EventsManager.instance.DisableSwitchStepsOrder1();
                    }
                    startFill.Invoke();
                    otherObjects[i].startFill.Invoke();
                    isRotateNow = true;
                    if (rotateWhenDrag)
                    {
                        // Turned off so its per-frame rotation does not override the tween below.
                        rotateWhenDrag.enabled = false;
                    }
                    // The rotation and position tweens run in parallel, each with its own
                    // duration.
                    transform.DORotateQuaternion(otherObjects[i].rotateAngle, otherObjects[i].rotationDuration);
                    if (otherObjects[i].fillItem)
                    {
                        otherObjects[i].fillItem.SetFillAmount();
                    }
                    currentIndex = i;
                    // Dragging and repositioning are suspended while the pour lasts; EndEmpty
                    // restores them.
                    drag.blockDrag = true;
                    Debug.Log("enter the position");

                    gameObject.transform.DOMove(otherObjects[i].posEmpty.transform.position, otherObjects[i].durationTimeToSetPostion);
                    repostionObject.enabled = false;
                    if (otherObjects[i].shouldEndrotate)
                    {
                        // The countdown length is loaded before the coroutine starts, because both
                        // coroutines read timeBeforPause rather than the entry.
                        timeBeforPause = otherObjects[currentIndex].timeToEmpty;

                        StartCoroutine(EndEmpty());



                    }
                    else
                    {
                        timeBeforPause = otherObjects[currentIndex].timeToApplyevent;

                        StartCoroutine(EndEmptyWithoutRepostion());

                    }
                    // Only the first matching entry is handled per contact.
                    return;
                }

            }
          
        }


        /// <summary>
        /// Restarts the coroutine for the current entry, which reads timeBeforPause as the
        /// interrupted run left it.
        /// </summary>
        public void ResumRotate()
        {
            if (otherObjects[currentIndex].shouldEndrotate)
            {

                StartCoroutine(EndEmpty());


            }
            else
            {

                StartCoroutine(EndEmptyWithoutRepostion());
            }
        }

        /// <summary>
        /// Once RotateWhenDrag is enabled again, its Update sets the rotation from the next frame
        /// on, so the snap here holds only until then.
        /// </summary>
        public void ResetRotation()
        {
            if (rotateWhenDrag)
            {
                rotateWhenDrag.enabled = true;

            }
            transform.rotation = otherObjects[currentIndex].initRotation;
        }

        /// <summary>
        /// Matches by name only and ignores the isFill flags, so a disabled entry still counts.
        /// </summary>
        public bool IsAccesesTool(GameObject obj)
        {

            for (int i = 0; i < otherObjects.Length; i++)
            {
                if (obj.name == otherObjects[i].otherName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the reset countdown with whatever timeBeforPause currently holds, whatever the
        /// current entry's shouldEndrotate is.
        /// </summary>
        public void StopEmpty()
        {
            StartCoroutine(EndEmpty());

        }
        private IEnumerator EndEmpty()
        {
            cortineIsPlay = true;

            // A negative value skips the whole body: nothing is reset or invoked, and only
            // cortineIsPlay is cleared.
            if (timeBeforPause >= 0)
            {

                invincibleTimeLeft = timeBeforPause;
               

                // Loops until the value drops below zero, so a value of 0 still waits one frame;
                // for example, 0.5 seconds at 60 fps takes about 30 frames.
                while (invincibleTimeLeft >= 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft >= 0f);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                yield return new WaitForSeconds(0.01f);
                   
                    // Reset order: clear the rotating flag, restore the rotation, re-enable step
                    // switching, fire both endFill events, then re-enable repositioning and, if
                    // unBlockDrag is set, dragging.
                    isRotateNow = false;
                    ResetRotation();
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();

                }

                endFill.Invoke();
                otherObjects[currentIndex].endFill.Invoke();

                repostionObject.enabled = true;
                if (unBlockDrag)
                {
                drag.blockDrag = false;

                }

            }
            cortineIsPlay = false;
        }

        /// <summary>
        /// Uses the same countdown as EndEmpty but leaves the object where it is. It does not clear
        /// isRotateNow, restore the rotation, or re-enable dragging and repositioning, and it ends
        /// by invoking only the entry's endOperation.
        /// </summary>
        private IEnumerator EndEmptyWithoutRepostion()
        {
            cortineIsPlay = true;

            if (timeBeforPause >= 0)
            {
                if (PauseManager.instance)
                {

                    // When a PauseManager exists, waits until it reports not paused before
                    // counting.
                    yield return new WaitUntil(() => PauseManager.instance.isPaused == false);

                    invincibleTimeLeft = timeBeforPause;

                    while (invincibleTimeLeft >= 0)
                    {
                        timeBeforPause = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft >= 0f);
                        invincibleTimeLeft -= Time.deltaTime;
                    }
                }
                else
                {


                    invincibleTimeLeft = timeBeforPause;


                    while (invincibleTimeLeft >= 0)
                    {
                        timeBeforPause = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0f);
                        invincibleTimeLeft -= Time.deltaTime;
                    }

                }
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
                otherObjects[currentIndex].endOperation.Invoke();
            }
            cortineIsPlay = false;

        }
    
        /// <summary>
        /// Editor context-menu helper that stores the current rotation as the current entry's
        /// target rotateAngle.
        /// </summary>
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            otherObjects[currentIndex].rotateAngle = transform.rotation;
        }
        /// <summary>
        /// Indexes at or past the array length are ignored.
        /// </summary>
        public void ActiveOtherObjectsIsFill(int index)
        {
            if (otherObjects.Length > index)
            {
                otherObjects[index].isFill = true;
            }
        }
        /// <summary>
        /// Indexes at or past the array length are ignored.
        /// </summary>
        public void InActiveOtherObjectsIsFill(int index)
        {
            if (otherObjects.Length > index)
            {
                otherObjects[index].isFill = false;
            }
        }

        }
}
