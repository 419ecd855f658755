/*
 * Shows the upper or lower plant object and its tip for a set time after magnifying finishes,
 * choosing by the current step type, then hides them again. While they are shown, the helper-panel
 * buttons are disabled and any active tool zoom is undone. Pause and resume events stop and
 * restart the countdown coroutine. The remaining time and the current objects are kept in fields,
 * so a resumed countdown continues from where it stopped rather than starting over.
 */
using System.Collections;
using UnityEngine;
using Template;
using Magnifying;
using DG.Tweening;
using UnityEngine.UI;

namespace SporophyticGametophyticPhaseFunaria96
{

public class EventAfterMagnify : MonoBehaviour
{
    public MagnifyingTool magnifyingTool;
    public GameObject upperGameObject;
    public GameObject lowerGameObject;
    public GameObject upperGameObjectTip;
    public GameObject lowerGameObjectTip;
    public GameObject currentGameObject;
    public GameObject currentGameObjectTip;
    public float waitTime;
        Vector3 initRot;
        void Start()
        {
            // These handlers are removed in OnDestroy, so the static events do not keep calling a
            // destroyed component.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            magnifyingTool.MagnifyingsDone.AddListener(ActivePlant);
        }
    private void OnDestroy()
    {
        EventsManager.psuseExp -= StopCortine;
        EventsManager.resumExp -= PlayCortine;
    }
    void PlayCortine()
    {
        // The flag stays true after StopAllCoroutines, so only a countdown cut off by a pause is
        // restarted, using the stored current objects.
        if(cortineIsPlay)
            StartCoroutine(ActiveWithTime(currentGameObject, currentGameObjectTip));
    }
    void StopCortine()
    {
        // This stops every coroutine on this component, including the countdown, and leaves its
        // flag and remaining time unchanged.
        StopAllCoroutines();

    }
        private void Awake()
        {
            // The rotation is captured in Awake so that the end of the countdown can tween back to
            // it.
            initRot = transform.eulerAngles;
        }
        void ActivePlant()
    {
        // Step types other than Upper and Lower show nothing.
        switch (StepsOrderManager.instance.CurrentEvventType())
        {
            case EventStepType.Upper:
                // Resetting to waitTime starts a fresh countdown, while a resume skips this and
                // reuses the leftover value.
                timeBeforPause = waitTime;
                StartCoroutine(ActiveWithTime(upperGameObject, upperGameObjectTip));
                break;
                    case EventStepType.Lower:
                        timeBeforPause = waitTime;
                        StartCoroutine(ActiveWithTime(lowerGameObject, lowerGameObjectTip));
                        break;

        }
    }
        float invincibleTimeLeft;
        float timeBeforPause;
        bool cortineIsPlay;
    IEnumerator ActiveWithTime(GameObject gameObject, GameObject gameObjectTip)
    {
            cortineIsPlay = true;
            currentGameObject = gameObject;
            currentGameObjectTip = gameObjectTip;
            gameObject.SetActive(true);
        gameObjectTip.SetActive(true);
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(false, null, false);

            }
            else
            UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;

            if (ZoomToTools.instance && ZoomToTools.instance.IsToolsZoom)
                ZoomToTools.instance.Zoom();

            // If waitTime is zero or negative, the objects are hidden again in the same frame.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // Saving the remaining time each frame lets a restart continue: with waitTime
                    // 3 and a pause after about 1 s, the resumed coroutine counts down about 2 s.
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(()=>invincibleTimeLeft != 0f );
                    invincibleTimeLeft -= Time.deltaTime;
                }
            }
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(true, null, false);

            }
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;
            gameObject.SetActive(false);
        gameObjectTip.SetActive(false);
            // Over 0.2 seconds, the object rotates back to the orientation recorded in Awake.
            transform.DORotate(initRot, 0.2f);
            cortineIsPlay = false;
        }
    }
}
