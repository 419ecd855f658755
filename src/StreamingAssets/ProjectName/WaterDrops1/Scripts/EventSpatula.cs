/*
 * Drives a spatula that mixes two containers. Touching a collider named otherName1 or otherName2
 * triggers, once per name, a mix animation and a timed colour change of that container's renderer.
 * During the mix, the spatula's own dragging, rotation, repositioning and collider are switched
 * off. The mix-end callback switches them back on and completes the step once both mix animations
 * report completed. The colour timing runs in a coroutine that keeps its remaining time in fields,
 * so the experiment's pause and resume events can stop all coroutines and later restart it from
 * where it stopped.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace WaterDrops1
{
    public class EventSpatula : MonoBehaviour
    {
        public string otherName1;
        public string otherName2;
        public Template.SpatulaMixAnmation spatulaMixAnmation;
        public Template.SpatulaMixAnmation otherSpatulaMixAnmation;
        public SkinnedMeshRenderer sMRenderer;
        public SkinnedMeshRenderer otherSMRenderer;
        public GameObject sMRendererToDisable;
        public GameObject otherSMRendererToDisable;
        public Material newMaterial;
        public Template.InteractionTools interactionTools;
        private BoxCollider boxCollider;
        private Template.DragGameObject dragGameObject;
        private Template.RotateWhenDrag rotateWhenDrag;
        private Template.RepostionObject repostionObject;
        private Template.ClampRanges clampRanges;
        private AudioSource audioSource;
        /// <summary>
        /// Each flag blocks a second mix of its container.
        /// </summary>
        private bool doneFirst;
        private bool doneSecound;
        public float timeChangeDuration;
        public float timeStartHandleColor;
        private SkinnedMeshRenderer currentSkinnedMeshRenderer;
        private GameObject currentObj;

        /// <summary>
        /// Remaining time of the countdown that is running, shared by both containers' colour
        /// coroutines.
        /// </summary>
        float invincibleTimeLeft;
        /// <summary>
        /// Time still to wait before the colour tween (timeBeforPause) and before the object is
        /// hidden (timeBeforPause1), kept across pauses.
        /// </summary>
        float timeBeforPause;
        float timeBeforPause1;
        bool cortineIsPlay;

        private void Awake()
        {
            boxCollider = GetComponent<BoxCollider>();
            dragGameObject = GetComponent<Template.DragGameObject>();
            rotateWhenDrag = GetComponent<Template.RotateWhenDrag>();
            repostionObject = GetComponent<Template.RepostionObject>();
            clampRanges = GetComponent<Template.ClampRanges>();
            audioSource = GetComponent<AudioSource>();
        }

        private void Start()
        {
            // These are static events, so they are removed again in OnDestroy.
            Template.EventsManager.psuseExp += StopCortine;
            Template.EventsManager.resumExp += PlayCortine;
        }

        private void OnDestroy()
        {
            Template.EventsManager.psuseExp -= StopCortine;
            Template.EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            // Only the colour run started last is restarted, using the renderer and object it
            // stored.
            if (cortineIsPlay)
            {
                StartCoroutine(HandleColor(currentSkinnedMeshRenderer, currentObj));
            }
        }

        private void StopCortine()
        {
            // This also cancels a pending EnableColliderAndCheck.
            StopAllCoroutines();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName1))
            {
                if (doneFirst)
                {
                    return;
                }
                doneFirst = true;
                Handle(other, true);
            }
            else
            if (other.name.Equals(otherName2))
            {
                if (doneSecound)
                {
                    return;
                }
                doneSecound = true;
                Handle(other, false);
            }
        }

        private void Handle(Collider other, bool isFirst)
        {
            HandleTool();
            interactionTools.ActiveAll();
            other.GetComponent<BoxCollider>().enabled = false;
            other.GetComponent<Template.DragGameObject>().blockDrag = false;
            // Each new contact resets both countdowns to their full lengths.
            timeBeforPause = timeStartHandleColor;
            timeBeforPause1 = timeChangeDuration;
            if (isFirst)
            {
                // Only the first container plays sound, delayed one second past the mix
                // animation's start delay.
                audioSource.PlayDelayed(spatulaMixAnmation.timeBeforStart + 1);
                spatulaMixAnmation.PlayMixAnimation(() =>
                {
                    CheckOtherEnd(other.GetComponent<Template.DragGameObject>());
                    spatulaMixAnmation.endMix.Invoke();
                });
                StartCoroutine(HandleColor(sMRenderer, sMRendererToDisable));
            }
            else
            {
                otherSpatulaMixAnmation.PlayMixAnimation(() =>
                {
                    CheckOtherEnd(other.GetComponent<Template.DragGameObject>());
                    otherSpatulaMixAnmation.endMix.Invoke();
                });
                StartCoroutine(HandleColor(otherSMRenderer, otherSMRendererToDisable));
            }
        }

        private void CheckOtherEnd(Template.DragGameObject otherDragGameObject)
        {
            rotateWhenDrag.enabled = true;
            dragGameObject.blockDrag = false;
            otherDragGameObject.blockDrag = false;
            repostionObject.enabled = true;
            StartCoroutine(EnableColliderAndCheck());
        }

        IEnumerator EnableColliderAndCheck()
        {
            // The collider comes back after this short wait, and only then are both mix animations
            // checked for completion.
            yield return new WaitForSeconds(0.001f);
            boxCollider.enabled = true;
            if (otherSpatulaMixAnmation.completed && spatulaMixAnmation.completed)
            {
                NextStep();
            }
        }

        private IEnumerator HandleColor(SkinnedMeshRenderer skinnedMeshRenderer, GameObject obj)
        {
            cortineIsPlay = true;
            currentSkinnedMeshRenderer = skinnedMeshRenderer;
            currentObj = obj;
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;

                // The stored remaining time is refreshed before every yield, so StopAllCoroutines
                // leaves it for PlayCortine. For example, with timeStartHandleColor 2 and a pause
                // after 0.5 s, the resumed run waits about 1.5 s more.
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // The tween lasts timeChangeDuration, which is also how long the second countdown
                // waits before the object is hidden.
                skinnedMeshRenderer.material.DOColor(newMaterial.color, timeChangeDuration);
            }
            if (timeBeforPause1 > 0f)
            {
                invincibleTimeLeft = timeBeforPause1;

                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause1 = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // When the second wait ends, the mix sound stops and the given object is hidden.
                audioSource.Stop();
                obj.SetActive(false);
            }

            cortineIsPlay = false;
        }

        private void HandleTool()
        {
            // Freezes the spatula for the mix. Downward clamping, the collider, dragging, rotation
            // and repositioning are all turned off, and the drag's OnMouseUp is called directly
            // while drag is blocked.
            clampRanges.activeDown = false;
            boxCollider.enabled = false;
            dragGameObject.blockDrag = true;
            dragGameObject.OnMouseUp();
            rotateWhenDrag.enabled = false;
            repostionObject.enabled = false;
        }

        private void NextStep()
        {
            Template.StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
