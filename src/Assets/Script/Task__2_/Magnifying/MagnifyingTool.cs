/*
 * Magnifying object that reacts when it touches a collider whose name matches a Magnify entry. It
 * switches to that entry's helper camera, shows its image and locks the helper UI, then restores
 * everything after waitTime or on a ReturnBack call. The return runs as a coroutine whose
 * remaining wait survives a pause. Pausing stops all coroutines, and resuming restarts the
 * coroutine with the saved entry and the time left. Once every entry has been reached,
 * allMagnifyingsDone fires.
 */
using UnityEngine;
using Template;
using System.Collections;
using UnityEngine.UI;
using StaticNotifyRule;
using UnityEngine.Events;
using System.Collections.Generic;

namespace Magnifying
{
    /// <summary>
    /// name must equal the colliding object's name exactly; cameraIndex is passed to
    /// FPSManager.ActiveHelperCamera.
    /// </summary>
    [System.Serializable]
    public class Magnify
    {
        public string name;
        public int cameraIndex;
        public Image image;
        public bool isDone;
    }

    public class MagnifyingTool : MonoBehaviour
    {
        public UnityEvent allMagnifyingsDone;
        public UnityEvent MagnifyingsDone;

        public Magnify[] magnifyingsForPlants;
        public bool autoReturn = true;
        public float waitTime;

        Magnify currentMagnifying;
        ClampDragObjects clampDragObjects;
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        StaticObject staticObject;

        private float invincibleTimeLeft;
        bool hasInvincibility { get { return invincibleTimeLeft != 0; } }

        BoxCollider boxCollider;

        Transform initParent;


        void Start()
        {
            // Subscribed here and removed in OnDestroy, so the static events keep no reference to
            // a destroyed object.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        /// <summary>
        /// Time left in the current wait, refreshed every frame so a restarted coroutine continues
        /// from it. Example: with waitTime 3 and a pause after about 1.2 s, about 1.8 s is left to
        /// wait after resuming.
        /// </summary>
        float timeBeforPause;
        /// <summary>
        /// True from the start of ReturnMagnify until its end, so a resume restarts the return only
        /// if a pause cut it short.
        /// </summary>
        bool cortineIsPlay;
        Magnify returningMagnifying;

        /// <summary>
        /// Play Cortine after resum
        /// </summary>
        void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(ReturnMagnify(returningMagnifying));
            }
        }

        void StopCortine()
        {
            // Stops every coroutine on this component, including a return in progress; its state
            // stays in timeBeforPause and returningMagnifying.
            StopAllCoroutines();
        }

        void Awake()
        {
            clampDragObjects = GetComponent<ClampDragObjects>();
            repostionObject = GetComponent<RepostionObject>();
            dragGameObject = GetComponent<DragGameObject>();
            staticObject = GetComponent<StaticObject>();
            boxCollider = GetComponent<BoxCollider>();

            initParent = transform.parent;

        }


        void OnTriggerEnter(Collider other)
        {
            // Every entry is checked, so each entry with a matching name applies its effects.
            foreach (var magnify in magnifyingsForPlants)
            {
                if (other.name.Equals(magnify.name))
                {
                    MagnifyingsDone.Invoke();

                    //In case zoom behavior
                    if (ZoomToTools.instance && ZoomToTools.instance.IsToolsZoom)
                    {
                        ZoomToTools.instance.Zoom();
                    }

                    UIReferncePanels.instance.maskImg.SetActive(true);

                    if (HelperPanel.instance)
                        HelperPanel.instance.EnDisButtons(false);
                    else
                        UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;


                    FPSManager.instance.ActiveHelperCamera(magnify.cameraIndex, true);

                    if (magnify.image)
                        magnify.image.enabled = true;

                    magnify.isDone = true;

                    if (staticObject)
                        staticObject.isDone = true;

                    if (clampDragObjects)
                        clampDragObjects.enabled = false;

                    // The collider stays off until the return has finished, so the trigger cannot
                    // fire again in the meantime.
                    boxCollider.enabled = false;

                    currentMagnifying = magnify;


                    // Without autoReturn, ReturnBack has to be called from outside; it uses the
                    // currentMagnifying set just above.
                    if (autoReturn)
                    {
                        timeBeforPause = waitTime;
                        ReturnBack();
                    }
                }
            }
        }

        public void ReturnBack()
        {
            if (currentMagnifying != null)
            {
                StartCoroutine(ReturnMagnify(currentMagnifying));
            }
        }

        IEnumerator ReturnMagnify(Magnify magnifying)
        {
            cortineIsPlay = true;
            returningMagnifying = magnifying;

            // Clearing currentMagnifying makes any further ReturnBack call do nothing until the
            // next trigger.
            currentMagnifying = null;
            // The wait happens only when autoReturn is on and time is left; otherwise the cleanup
            // below runs at once.
            if (autoReturn)
            {
                if (timeBeforPause > 0)
                {
                    invincibleTimeLeft = timeBeforPause;

                    while (invincibleTimeLeft > 0)
                    {
                        timeBeforPause = invincibleTimeLeft;

                        yield return new WaitUntil(() => hasInvincibility);

                        invincibleTimeLeft -= Time.deltaTime;
                    }
                }
            }


            UIReferncePanels.instance.maskImg.SetActive(false);

            if (HelperPanel.instance)
                HelperPanel.instance.EnDisButtons(true);
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;

            FPSManager.instance.isMainCam = true;
            FPSManager.instance.RemoveHelperCamera();
            repostionObject.enabled = true;
            dragGameObject.blockDrag = false;


            magnifying?.image?.gameObject.SetActive(false);

            transform.SetParent(initParent);

            // Checked after each return, so allMagnifyingsDone fires on this and every later
            // return once all entries are done.
            bool IsDone = true;
            for (int i = 0; i < magnifyingsForPlants.Length; i++)
            {
                if (!magnifyingsForPlants[i].isDone)
                {
                    IsDone = false;
                    break;
                }
            }

            if (IsDone)
            {
                allMagnifyingsDone.Invoke();
            }

            yield return new WaitForSeconds(0.1f);

            // The collider comes back 0.1 s after the object has been reparented and the UI
            // restored.
            boxCollider.enabled = true;

            cortineIsPlay = false;

        }
    }
}
