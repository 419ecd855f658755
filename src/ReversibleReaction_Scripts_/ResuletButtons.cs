/*
 * Opens result panels: each of the four buttons activates its own panel, and no panel is hidden
 * here. The next-step button completes the current step and deactivates this object.
 */
using Template;

using UnityEngine;
using UnityEngine.UI;

namespace ReversibleReactions {
   public class ResuletButtons : MonoBehaviour {
      [SerializeField] private Button button1;
      [SerializeField] private Button button2;
      [SerializeField] private Button button3;
      [SerializeField] private Button button4;
      [SerializeField] private Button nextStepButton;
      [SerializeField] private GameObject part1Panel;
      [SerializeField] private GameObject part2Panel;
      [SerializeField] private GameObject part3Panel;
      [SerializeField] private GameObject part4Panel;

      private void Awake() {
         button1.onClick.AddListener(Part1ButtonClick);
         button2.onClick.AddListener(Part2ButtonClick);
         button3.onClick.AddListener(Part3ButtonClick);
         button4.onClick.AddListener(Part4ButtonClick);
         nextStepButton.onClick.AddListener(NextStepButton);
      }

      private void Part1ButtonClick() {
         part1Panel.SetActive(true);
      }

      private void Part2ButtonClick() {
         part2Panel.SetActive(true);
      }

      private void Part3ButtonClick() {
         part3Panel.SetActive(true);
      }

      private void Part4ButtonClick() {
         part4Panel.SetActive(true);
      }


      /// <summary>
      /// Completes the step without an index, unlike NextStePTable, which passes
      /// StepData.stepIndex.
      /// </summary>
      private void NextStepButton() {
         StepsOrderManager.instance.SetStepCompleted();
         gameObject.SetActive(false);
      }
   }
}
