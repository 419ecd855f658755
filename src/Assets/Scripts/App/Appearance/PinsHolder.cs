/*
 * Keeps every pin's starting position, counts placed pins and sends the pins back. Start records
 * the positions. CheckifPinsOnPosition, called by Pin on placement, completes the AddPins step.
 * ResetPins clears both fixed flags on each pin, tweens the pins home one after another, then puts
 * them back under this holder with dragging and snap-back turned on.
 */
using DG.Tweening;
using UnityEngine;

namespace Refraction {
    public class PinsHolder : MonoBehaviour {
        [SerializeField]
        private Transform[] pins;
        Vector3[] pinsPositions;

        #region Initilaization
        void Start() {
            // ResetPins depends on this array, so calling it before Start throws.
            pinsPositions = new Vector3[pins.Length];
            for (int i = 0; i < pins.Length; i++) {
                pinsPositions[i] = pins[i].position;
            }
        }
        #endregion

        public void ResetPins() {

            Drag drag = null;
            Transform child = null;

            Sequence pinsSeq = DOTween.Sequence();
            for (int i = 0; i < pins.Length; i++) {
                child = pins[i];
                pins[i].GetComponent<Pin>().isFixed = false;
                pins[i].GetComponent<FixObject>().isFixed = false;
                // Appended tweens play one after another, so n pins take n times 0.1 seconds;
                // three pins take 0.3 seconds.
                pinsSeq.Append(child.DOMove(pinsPositions[i], 0.1f));
            }
            // Reparenting and enabling Drag wait until every pin is home, so a pin cannot be
            // dragged mid-tween.
            pinsSeq.OnComplete(()=> {
                for (int i = 0; i < pins.Length; i++) {
                    pins[i].SetParent(transform);
                    drag = pins[i].GetComponent<Drag>();
                    drag.canMoving = true;
                    drag.canReset = true;
                }
            });
        }

        public void CheckifPinsOnPosition() {
            int numOfPins = 0;

            for (int i = 0; i < pins.Length; i++) {
                // Counts FixObject's flag, which FixObject sets on snapping, not Pin.isFixed.
                if (pins[i].GetComponent<FixObject>().isFixed) {
                    numOfPins++;
                }
            }
            // Completes only at exactly one placed pin; with three pins, placing the first
            // completes the step and placing a second does not repeat it.
            if (numOfPins == 1) {
                StepsOrderManager.instance.SetStepCompleted(Refraction.EventStepType.AddPins);
            }
        }
    }
}
