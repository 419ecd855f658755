/*
 * Lets the user pull a muscle by dragging the mouse horizontally. Pressing records the start x,
 * Update tracks the distance moved, and dragging turns that distance into the muscle's fill level.
 * Releasing drains the fill, shows a robot message and raises objectEvent. Before the first press,
 * a hint arrow appears at instruction step 10.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
namespace HowDoMusclesWork_7
{
    public class MuscleMovement : MonoBehaviour
    {
        [SerializeField] private GameObject arrow = default;
        [SerializeField] private GameObject muscle = default;
        [SerializeField] private float speedDarg = 0.1f;
        [SerializeField] private float startPull = default;
        [SerializeField] private float currentPull = default;
        [SerializeField] private float amount = default;
        public UnityEvent objectEvent = default;
        private bool isActive = default;
        void Update()
        {
            if (isActive)
            {
                currentPull = Input.mousePosition.x;
                // Moving left gives a positive amount; a start of 500 and a current x of 300 give
                // 200.
                amount = startPull - currentPull;
                return;
            }
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                arrow.SetActive(true);
            }
        }
        private void OnMouseDrag()
        {
            if (amount < startPull)
            {
                muscle.GetComponent<FillingSolotion>().shouldIncrease = true;
                // Continuing that example, 200 * 0.1 gives a fill of 20, and the clamp keeps the
                // fill within 0 to 100.
                amount = Mathf.Clamp(amount * speedDarg, 0, 100);
                muscle.GetComponent<FillingSolotion>().currentFill = amount;
            }
        }
        private void OnMouseUp()
        {
            muscle.GetComponent<FillingSolotion>().shouldDecrease = true;
            muscle.GetComponent<FillingSolotion>().currentFill = 0;
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            objectEvent.Invoke();
        }
        private void OnMouseDown()
        {
            isActive = true;
            startPull = Input.mousePosition.x;
            arrow.SetActive(false);
        }
    }
}
