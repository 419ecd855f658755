/*
 * Drives the snake animation's button flow. EnabledButtons shows the timer buttons and starts the
 * animation. Pressing any timer button speeds the snake up, switches to the focus camera, and
 * swaps the timer buttons for the camera button, which switches the camera back. WaitSeconed
 * starts a single two-second delay, then marks the instruction complete and shows the go-next
 * message.
 */
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace BlackSnake
{
    public class AnimationWorks : MonoBehaviour
    {
        #region SepificFieldsNames
        [SerializeField]
        Button[] timerButtons;

        [SerializeField]
        Button cameraButton;

        [SerializeField]
        Animator snakeAnim;

        [SerializeField]
        GameObject btnCanves;

        [SerializeField]
        string animationName;

        [SerializeField]
        string animationBool;
        #endregion

        bool isDone;
        void Awake()
        {
            foreach (var t in timerButtons) 
                t.onClick.AddListener(ChangeSpeed);

            cameraButton.onClick.AddListener(ResetMainCamerPos);
        }

        public void EnabledButtons()
        {
            foreach (var t in timerButtons)
                t.gameObject.SetActive(true);

            snakeAnim.SetBool(animationBool,true);

            snakeAnim.Play(animationName);
        }

        void ChangeSpeed()
        {
            ChangeAnimationSpeed.instance.ChangeSnakeSpeed();
            FPSManager.instance.SetFocusCameraOn();
            btnCanves.SetActive(true);
            cameraButton.gameObject.SetActive(true);

            // Hides and disables every timer button. EnabledButtons only reactivates the objects,
            // so interactable stays false afterwards.
            foreach (var b in timerButtons)
            {
                b.gameObject.SetActive(false);
                b.interactable = false;
            }
        }

        void ResetMainCamerPos()
        {
            FPSManager.instance.SetFocusCameraOff();
            btnCanves.SetActive(false);
            cameraButton.gameObject.SetActive(false);
        }

        public void WaitSeconed() 
        {
           // isDone is set right after the coroutine starts, so later calls start no further
           // delays.
           if (!isDone)
           {
               StartCoroutine(GoNext());
               isDone = true;
          }
        }

        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(2);
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
        }
    }
}
