/*
 * Unlocks every graph input field while the instruction list is not completed. Before that, it
 * blocks step switching through EventsManager when one exists.
 */
using Quiz;

using Template;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace MeasureMass {
   public class TableRules : MonoBehaviour {
      public TMP_InputField[] graphInputsFields;
      public Button closeButton;
      public int index;

      public void GraphInuptFields() {
         if (ListInstructionsManager.instance.Completed == false) {
            // Unity's bool conversion treats both a missing and a destroyed EventsManager as
            // false.
            if (EventsManager.instance) {
               EventsManager.instance.DisableSwitchStepsOrder1();
            }

            foreach (TMP_InputField inputField in graphInputsFields) {
               inputField.interactable = true;
            }
         }
      }
   }
}
