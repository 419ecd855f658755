/*
 * Runs a measuring tool that is clicked into place, extended and retracted with buttons, and put
 * back on exit. OnMouseDown focuses the camera and places the object at startMeasure. Increase and
 * Decrease tween both the object and the main camera between the start and end transforms, and
 * toggle the tape and buttons so the next action is offered only once a tween completes. The first
 * Exit also reveals the answer fields and switches which dropdowns are interactable.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace MeasuringTools
{
    public class MeasureConroller : MonoBehaviour
    {

        public int step;
        /// <summary>
        /// Passed to DOMove as the duration in seconds, so a larger value is slower; speed 2 makes
        /// each extend or retract take 2 s.
        /// </summary>
        public float speed;
        public Collider starter;
        public Transform startMeasure;
        public Transform endMeasure;
        public Transform startCamera;
        public Transform endCamera;
        public GameObject tape;
        public GameObject closeButton;
        public GameObject increaseButton;
        public GameObject decraseButton;
        public BoxCollider blockCollider;
        public GameObject[] toolField;
        public TMP_Dropdown[] activeDropDown;
        public TMP_Dropdown[] inActiveDropDown;
        /// <summary>
        /// Set from outside; once it is true, clicks on the object are ignored.
        /// </summary>
        public bool isDone { get; set; }
        public int cameraIndex;
        Vector3 initPos;
        /// <summary>
        /// Stops the start step from running again while a measurement is open; only Exit clears
        /// it.
        /// </summary>
        bool inProgress = false;
        /// <summary>
        /// Makes the answer reveal in Exit happen only on the first exit.
        /// </summary>
        bool isActiveAnswer = false;
        private void Awake()
        {
            initPos = transform.position;
        }
        private void OnMouseDown()
        {
            if (isDone) return;
            if (!inProgress)
            {
                inProgress = true;
                Template.FPSManager.instance.mainCamera.GetComponent<Template.CameraFucosOnObject>().FocusOn(cameraIndex);
                transform.position = startMeasure.position;
                increaseButton.SetActive(true);
                blockCollider.enabled = true;
            }
        }
        public void Increase()
        {
            // closeButton is hidden while the object moves and shown again only in the completion
            // callback, so exiting is not offered mid-tween.
            Template.FPSManager.instance.mainCamera.transform.DOMove(endCamera.transform.position, speed);
            increaseButton.SetActive(false);
            closeButton.SetActive(false);
            tape.SetActive(true);
            transform.DOMove(endMeasure.transform.position, speed).OnComplete(() =>
            {
                decraseButton.SetActive(true);
                closeButton.SetActive(true);
            });
        }
        public void Decrease()
        {
            closeButton.SetActive(false);
            Template.FPSManager.instance.mainCamera.transform.DOMove(startCamera.transform.position, speed);
            decraseButton.SetActive(false);
            transform.DOMove(startMeasure.transform.position, speed).OnComplete(() =>
            {
                // The tape is hidden only after the object has fully retracted.
                tape.SetActive(false);
                increaseButton.SetActive(true);
                closeButton.SetActive(true);
            });
        }
        public void Exit()
        {
            inProgress = false;
            Template.FPSManager.instance.mainCamera.GetComponent<Template.CameraFucosOnObject>().FocusOff();
            // Snaps the object back to the position saved in Awake and hides all controls.
            transform.position = initPos;
            tape.SetActive(false);
            closeButton.SetActive(false);
            increaseButton.SetActive(false);
            decraseButton.SetActive(false);
            blockCollider.enabled = false;
            if (!isActiveAnswer)
            {
                isActiveAnswer = true;
                foreach (var item in toolField)
                {
                    item.SetActive(true);
                }
                foreach (var item in activeDropDown)
                {
                    item.interactable = true;
                }
                foreach (var item in inActiveDropDown)
                {
                    item.interactable = false;
                }
            }
        }
    }
}
