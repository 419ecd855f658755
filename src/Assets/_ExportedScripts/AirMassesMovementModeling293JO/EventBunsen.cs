/*
 * Shows the bubble and steam effect and turns the gas off, each after its own delay in a
 * coroutine. Bubble waits waitForBubble seconds, enables the animator and the bubble object,
 * scales the bubble toward bubbleSize over that same duration and shows the steam. TurnOff waits
 * waitBeforeTurnOff seconds and then drives the BunsenBurner that Awake fetched from the same
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;

namespace AirMassesMovementModeling293JO
{
    public class EventBunsen : MonoBehaviour
    {
        public Animator bubbleAnimator;
        public Vector3 bubbleSize;
        public GameObject bubbleObject;
        public GameObject steam;
        public float waitBeforeTurnOff;
        public float waitForBubble;

        BunsenBurner bunsenBurner;

        private void Awake()
        {
            bunsenBurner = GetComponent<BunsenBurner>();
        }

        public void Bubble()
        {
            StartCoroutine(GoBubble());
        }

        IEnumerator GoBubble()
        {
            yield return new WaitForSeconds(waitForBubble);
            bubbleAnimator.enabled = true;
            bubbleObject.SetActive(true);
            bubbleObject.transform.DOScale(bubbleSize, waitForBubble);
            steam.SetActive(true);
        }

        public void TurnOff()
        {
            StartCoroutine(GoTurnOff());
        }
        IEnumerator GoTurnOff()
        {
            yield return new WaitForSeconds(waitBeforeTurnOff);
            // The flag is cleared before SwitchGaz is called, so SwitchGaz runs with the gas
            // button already marked as not clicked.
            bunsenBurner.gazButton.isClicked = false;
            bunsenBurner.SwitchGaz();
        }
    }
}
