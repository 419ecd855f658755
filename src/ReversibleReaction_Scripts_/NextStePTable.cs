/*
 * Gates leaving the table. On click it asks tableReference to recheck its entries. If
 * fillCompleted is then set, it completes the step given by this object's StepData and hides the
 * table, background panel and table button; otherwise the robot shows the fill-table alert.
 */
using Template;

using UnityEngine;
using UnityEngine.UI;

namespace ReversibleReactions {
   public class NextStePTable : MonoBehaviour {
      [SerializeField] private TableReference tableReference;
      [SerializeField] private GameObject backGroundPanel;
      [SerializeField] private GameObject tableButtonObj;

      private Button button;
      private StepData stepData;

      private void Awake() {
         button = GetComponent<Button>();
         stepData = GetComponent<StepData>();
      }

      private void Start() {
         button.onClick.AddListener(ButtonClick);
      }

      private void ButtonClick() {
         tableReference.ChckCompleted();
         if (tableReference.fillCompleted) {
            StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex);
            tableReference.gameObject.SetActive(false);
            backGroundPanel.SetActive(false);
            tableButtonObj.SetActive(false);
         } else {
            MessageRobot.instance.ShowTextMessageWith("AlertFillTableMesssage");
         }
      }
   }
}
