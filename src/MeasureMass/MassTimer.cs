/*
 * Runs the timer stage through three Button3D switches (start, stop and reset) that all route to
 * OnMouseDown. Each acting branch plays a short press tween and then does its work. Start begins
 * Timer, enables the stop collider and shows the counter panel. Stop halts Timer, clears the
 * balance's isClicked parameter, completes the step and unlocks the table buttons. Reset zeroes
 * Timer, restores the old balance and brings back hidden masses. Update redraws the shared Timer
 * value every frame, and the camera-off button ends focus and hides itself.
 */
using DG.Tweening;

using TMPro;

using Template;

using UnityEngine;
using UnityEngine.UI;

namespace MeasureMass {
   public class MassTimer : MonoBehaviour {
      public float startTime;
      public GameObject oldBalance;
      public GameObject newBalance;
      public GameObject counterPanel;
      public Mass[] mass;
      public TextMeshPro timeText;
      public Button3D startButton;
      public Button camOffButton;
      public Button camOnButton;
      public CameraFucosOnObject cameraFucosOnObject;
      public Button tableAR;
      public Button tableEN;
      public Button3D stopButton;
      public Button3D resetButton;

      private const string isClicked = "isClicked";

      private void Awake() {
         // One handler serves all three buttons because the event passes no argument; each
         // Button3D's isClicked flag decides which branches run.
         startButton.SwitchEvent.AddListener(() => OnMouseDown());
         stopButton.SwitchEvent.AddListener(() => OnMouseDown());
         resetButton.SwitchEvent.AddListener(() => OnMouseDown());
         camOffButton.onClick.AddListener(CamFocuse);
      }

      private void Update() {
         DisplayTime(Timer.instance.timeRemaining);
      }

      private void OnMouseDown() {
         if (startButton.isClicked) {
            // Press effect: the button sinks 0.005 units on Z over 0.3 s, then rises back and
            // acts. The work therefore happens 0.3 s after the click, while the LRS event below is
            // sent at once.
            DOTween.Sequence().Append(startButton.transform.DOMoveZ(startButton.transform.position.z - 0.005f, 0.3f)).OnComplete(() => {
               startButton.isClicked = false;
               startButton.transform.DOMoveZ(startButton.transform.position.z + 0.005f, 0.3f);
               startButton.GetComponent<Collider>().enabled = false;
               Timer.instance.StartTimer();
               stopButton.GetComponent<Collider>().enabled = true;
               counterPanel.SetActive(true);
            });
            XAPISender.instance.SendLRSEvent("Timer started");
         }

         if (stopButton.isClicked) {
            DOTween.Sequence().Append(stopButton.transform.DOMoveZ(stopButton.transform.position.z - 0.005f, 0.3f)).OnComplete(() => {
               stopButton.transform.DOMoveZ(stopButton.transform.position.z + 0.005f, 0.3f);
               stopButton.isClicked = false;
               Timer.instance.StopTimer();
               Timer.instance.timerIsRunning = false;
               // Clears the animator bool that InertialBalance.AnimationState set.
               InertialBalance.instance.animat.SetBool(isClicked, false);
               StepsOrderManager.instance.SetStepCompleted();
               camOnButton.gameObject.SetActive(false);
               tableAR.interactable = true;
               tableEN.interactable = true;

               // Any mass still in focus mode has its flag cleared, and the camera-off button is
               // shown so the user can leave focus.
               foreach (Mass massObj in mass) {
                  if (massObj.focusOn) {
                     camOffButton.gameObject.SetActive(true);
                     massObj.focusOn = false;
                  }
               }
            });
            XAPISender.instance.SendLRSEvent("Timer stopped");
         }

         if (resetButton.isClicked) {
            DOTween.Sequence().Append(resetButton.transform.DOMoveZ(resetButton.transform.position.z - 0.005f, 0.3f)).OnComplete(() => {
               resetButton.transform.DOMoveZ(resetButton.transform.position.z + 0.005f, 0.3f);
               resetButton.isClicked = false;
               Timer.instance.RestTime();
               Timer.instance.timerIsRunning = false;
               oldBalance.SetActive(true);
               newBalance.SetActive(false);

               // Every mass hidden by MassMovement is shown again with repositioning on, and
               // SetStepCompleted runs once per such mass. Two hidden masses therefore complete
               // two steps.
               for (var i = 0; i < mass.Length; i++) {
                  if (!mass[i].gameObject.activeInHierarchy) {
                     mass[i].gameObject.SetActive(true);
                     mass[i].GetComponent<RepostionObject>().activeRepostion = true;
                     StepsOrderManager.instance.SetStepCompleted();
                     resetButton.isClicked = false;
                  }
               }
            });
            XAPISender.instance.SendLRSEvent("TimerReset");
         }
      }

      private void DisplayTime(float timeToDisplay) {
         // The value is split at 100: 125.7 gives floor(125.7 % 100) = 25 and floor(125.7 / 100) =
         // 1, shown as 01:25.
         var seconds = Mathf.FloorToInt(timeToDisplay % 100);
         var minites = Mathf.FloorToInt(timeToDisplay / 100);
         timeText.text = string.Format("{0:00}:{1:00}", minites, seconds);
      }

      private void CamFocuse() {
         cameraFucosOnObject.FocusOff();
         camOffButton.gameObject.SetActive(false);
      }

      /// <summary>
      /// Same focus cleanup as the stop branch, for callers outside this class.
      /// </summary>
      public void EnableFoucsButton() {
         foreach (Mass massObj in mass) {
            if (massObj.focusOn) {
               camOffButton.gameObject.SetActive(true);
               massObj.focusOn = false;
            }
         }
      }
   }
}
