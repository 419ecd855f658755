/*
 * Runs a one-time stirring interaction. When the rod's trigger touches the object named otherName,
 * the rod's drag is frozen, the spatula mix animation plays, and a delayed liquid colouring starts
 * at the same time. The animation's callback restores the tool, fills the other object's highlight
 * material and reparents this renderer onto that object. HandleColor counts delayStartColoring
 * down frame by frame. The remaining time is kept in timeBeforPause, so the pause and resume
 * events from EventsManager can stop every coroutine and restart the countdown where it left off.
 * It then colours the liquid over the animation's rotation time.
 */
using System.Collections;
using System.Collections.Generic;
using Liquid;
using Template;
using UnityEngine;

namespace AirMassJO249
{
    public class EventStiringRod : MonoBehaviour
    {
        public string otherName;
        public Color color;
        public new Renderer renderer;
        public ColoringLiquid coloringLiquid;
        public BoxCollider otherStirringBoxCollider;
        public float delayStartColoring;

        private SpatulaMixAnmation spatulaMixAnmation;
        private ClampDragObjects clampDragObjects;
        private RepostionObject repostionObject;
        private DragGameObject dragGameObject;
        private RotateWhenDrag rotateWhenDrag;
        private BoxCollider boxCollider;
        private bool isDone;

        /// <summary>
        /// invincibleTimeLeft is the live countdown. timeBeforPause holds the seconds still left,
        /// so a restarted HandleColor continues from that point instead of from delayStartColoring.
        /// </summary>
        float invincibleTimeLeft;
        private float timeBeforPause;
        /// <summary>
        /// cortineIsPlay stays true after StopAllCoroutines interrupts HandleColor, which is how
        /// PlayCortine knows a countdown needs resuming.
        /// </summary>
        private bool cortineIsPlay;

        void Awake()
        {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            clampDragObjects = GetComponent<ClampDragObjects>();
            repostionObject = GetComponent<RepostionObject>();
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            boxCollider = GetComponent<BoxCollider>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // isDone makes the interaction fire once. Later trigger contacts with the same object
            // are ignored.
            if (other.name.Equals(otherName) && !isDone)
            {
                isDone = true;
                boxCollider.enabled = false;
                // During the mix the tool cannot be repositioned and the other stirring rod's
                // collider is off.
                HandleTool(false);

                InteractionTools.instance.ActiveAll();

                spatulaMixAnmation.PlayMixAnimation(() =>
                {
                    HandleTool(true);

                    // This runs from the callback given to PlayMixAnimation, so the highlight fill
                    // and the reparenting happen later than the colouring coroutine started below.
                    other.GetComponent<HighlightObject>().FillMaterial();
                    renderer.transform.SetParent(other.transform);
                });


                StartCoroutine(HandleColor());
            }
        }

        /// <summary>
        /// Both calls block dragging, disable clamping and destroy RotateWhenDrag. Only active
        /// decides whether repositioning and the other rod's collider come back on and whether
        /// endMix is invoked.
        /// </summary>
        private void HandleTool(bool active)
        {
            dragGameObject.blockDrag = true;
            dragGameObject.OnMouseUp();
            repostionObject.enabled = active;

            otherStirringBoxCollider.enabled = active;

            if (active)
            {
                spatulaMixAnmation.endMix.Invoke();
            }

            clampDragObjects.enabled = false;
            Destroy(rotateWhenDrag);
        }

        IEnumerator HandleColor()
        {
            cortineIsPlay = true;

            // With a delay of zero or less the colouring is skipped entirely and the coroutine
            // just clears cortineIsPlay.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // The remaining time is saved before each yield, so a pause leaves the current
                    // value behind for the next run.
                    timeBeforPause = invincibleTimeLeft;

                    // The condition already holds inside the loop, so this wait acts as the
                    // per-frame step of the countdown. For example, a 2 s delay at 60 fps takes
                    // about 120 passes.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);
                    // Subtract time since the last frame
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // The colouring duration reuses the spatula animation's timeInRotation.
                coloringLiquid.Coloring(color, spatulaMixAnmation.timeInRotation);
            }

            cortineIsPlay = false;
        }
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            // The countdown starts from the inspector delay. Subscriptions are added here and
            // removed in OnDestroy so the static events do not keep a destroyed component.
            timeBeforPause = delayStartColoring;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;

        }

        private void PlayCortine()
        {
            // A resume restarts the colouring only if a countdown was interrupted, not after it
            // has finished.
            if (cortineIsPlay)
                StartCoroutine(HandleColor());
        }
        private void StopCortine()
        {
            // This stops every coroutine on this component, including HandleColor in the middle of
            // its countdown.
            StopAllCoroutines();
        }
    }
}
