/*
 * Drives a 3D reset button for several slices. A press nudges the button and logs a press count.
 * When the tween ends, it returns the button to its start position, calls ResetMicro on five
 * BrokenSliceStep entries and on the SliceEvent, and hides the arrow.
 */
using DG.Tweening;
using MicroScope;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace CharacteristicsOfProtists
{
    public class ResetButton : MonoBehaviour
    {
        public Button3D resetButton;

        /// <summary>
        /// Elements 0 to 4 are called directly, so at least five entries are required.
        /// </summary>
        public BrokenSliceStep[] sliceEvents;

        public SliceEvent sliceEvent;

        public GameObject arrow;


        Vector3 initPos;

        /// <summary>
        /// Counts presses for the log message; it increases by one on each press.
        /// </summary>
        private int index;

        void Start()
        {
            initPos = resetButton.transform.position;
        }

        private void Awake()
        {
            resetButton.SwitchEvent.AddListener(() => OnMouseDown());
        }

        private void OnMouseDown()
        {
            Debug.Log("jjjjjjjjjjjjjjjjjjjjjjjjjjjjj");
            Debug.Log("Time in : " + index++);
            // Moves the button 0.0007 units along x over 0.3 seconds before the resets run.
            DOTween.Sequence().Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f, 0.3f)).OnComplete(() =>
            {
                // Snaps back to the position stored in Start, not the position at press time.
                resetButton.transform.position = initPos;
                sliceEvents[0].ResetMicro();
                sliceEvents[1].ResetMicro();
                sliceEvents[2].ResetMicro();
                sliceEvents[3].ResetMicro();
                sliceEvents[4].ResetMicro();
                sliceEvent.ResetMicro();
                arrow.SetActive(false);
            });
        }
    }
}
