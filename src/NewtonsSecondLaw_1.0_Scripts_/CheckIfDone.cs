/*
 * Grades a card-ordering quiz step with a limited number of tries. The button runs ButtonClick
 * only on the matching quiz step. Every drop triggers CheckAllZone, which records each zone's
 * first child. A graded attempt needs all column cards placed and every answer zone empty; each
 * card's correctOrderIndex is then compared with its zone's orderIndex. A full match ends the
 * question as solved, and a wrong or partial attempt uses a try. Running out of tries shows the
 * correct answer, and a later click completes the step.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace NewtonsSecondLaw {
   public class CheckIfDone : MonoBehaviour {
      public OrderQuiz columnCards;
      public int stepIndex;
      /// <summary>
      /// Tries allowed; with the default of 2, leftTrysText starts at 2.
      /// </summary>
      public int maxTrys = 2;
      public int trys;

      public Quiz.DropZone[] dropZones;
      public Quiz.DropZone[] answerZones;
      public GameObject correctAnswerText;
      public GameObject theCorrectAnswerText;
      public TextMeshProUGUI leftTrysText;
      public GameObject[] active;
      public GameObject[] inactive;

      private Button button;
      private bool done;
      private bool end;

      private void Awake() {
         button = GetComponent<Button>();
      }

      private void Start() {
         button.onClick.AddListener(StartCheck);
         leftTrysText.text = maxTrys.ToString();
         foreach (var dropZone in dropZones) {
            dropZone.OnDropEvent.AddListener(CheckAllZone);
         }
      }

      private void StartCheck() {
         // Clicks pass while the list is incomplete, or after EndQuestion has set done while end
         // is still false, so one more click can finish the step.
         if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end))) {
            ButtonClick();
         }
      }

      private void ButtonClick() {
         print($"columnCards" + columnCards.Alldragged());
         if (end) {
            StepsOrderTemplate.instance.SetStepCompleted();
         } else {
            var countRightZones = 0;
            if (done) {
               CheckTrys();
            } else if (columnCards.Alldragged() && AllAnswerDragged()) {
               foreach (var dropZone in dropZones) {
                  if (CheckCorrectItem(dropZone)) {
                     countRightZones++;
                  }
               }

               // The attempt counts as right only when every drop zone matches.
               if (countRightZones == dropZones.Length) {
                  end = true;
                  StepsOrderTemplate.instance.SetStepCompleted();
                  MessageRobot.instance.ShowTextMessageWith("RightOrder");
                  EndQuestion(true);
               } else {
                  MessageRobot.instance.ShowTextMessageWith("WrongOrder");
                  CheckTrys();
               }
            } else if (CheckIfDragAtLeastOne()) {
               MessageRobot.instance.ShowTextMessageWith("WrongOrder");
               CheckTrys();
            }
         }
      }

      public bool CheckIfDragAtLeastOne() {
         foreach (var dropZone in dropZones) {
            if (dropZone.transform.childCount > 0) {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// A zone is right only if it holds at least one DraggabelItemData and every such item's
      /// correctOrderIndex equals the zone's orderIndex; an empty zone counts as wrong.
      /// </summary>
      public bool CheckCorrectItem(DropZone dropZones) {
         var draggabelItems = dropZones.GetComponentsInChildren<DraggabelItemData>();
         if (draggabelItems.Length != 0) {
            foreach (var draggabelItemData in draggabelItems) {
               if (draggabelItemData.correctOrderIndex != dropZones.orderIndex) {
                  return false;
               }
            }

            return true;
         }

         return false;
      }

      /// <summary>
      /// With maxTrys 2, the first miss sets trys to 1 and shows 1. On the second miss, 2-1-1 = 0
      /// calls EndQuestion(false), which shows the answer and sets trys to 1, and trys then becomes
      /// 2. The next click finds trys not below maxTrys, sets end and completes the step.
      /// </summary>
      private void CheckTrys() {
         if ((maxTrys - trys - 1) == 0) {
            EndQuestion(false);
         }

         if (trys < maxTrys) {
            trys++;
            leftTrysText.text = (maxTrys - trys).ToString() ?? "";
         } else {
            end = true;
            StepsOrderTemplate.instance.SetStepCompleted();
         }
      }

      /// <summary>
      /// Both outcomes set done and trys to maxTrys - 1 and mark the instruction complete. On
      /// success the DraggableCard components are destroyed, but the card objects stay in place.
      /// </summary>
      private void EndQuestion(bool endByUser) {
         done = true;
         trys = maxTrys - 1;
         if (endByUser) {
            correctAnswerText.SetActive(true);
            foreach (var dropZone in dropZones) {
               var draggableCards = dropZone.GetComponentsInChildren<DraggableCard>();
               foreach (var draggableCard in draggableCards) {
                  Destroy(draggableCard);
               }
            }

            ListInstructionsManager.instance.SetComplete();
         } else {
            theCorrectAnswerText.SetActive(true);
            foreach (var active in active) {
               active.SetActive(true);
            }

            foreach (var inactive in inactive) {
               inactive.SetActive(false);
            }

            ListInstructionsManager.instance.SetComplete();
         }

         leftTrysText.gameObject.SetActive(false);
      }

      /// <summary>
      /// Refreshes currentGameobject for all drop and answer zones from their first child, or null
      /// when a zone is empty; AllAnswerDragged reads this for the answer zones.
      /// </summary>
      private void CheckAllZone() {
         foreach (var zone in dropZones) {
            if (zone.transform.childCount == 0) {
               zone.currentGameobject = null;
            } else {
               zone.currentGameobject = zone.transform.GetChild(0).gameObject;
            }
         }

         foreach (var zone in answerZones) {
            if (zone.transform.childCount == 0) {
               zone.currentGameobject = null;
            } else {
               zone.currentGameobject = zone.transform.GetChild(0).gameObject;
            }
         }
      }

      private bool AllAnswerDragged() {
         foreach (var zone in answerZones) {
            if (zone.currentGameobject != null) {
               return false;
            }
         }

         return true;
      }
   }
}
