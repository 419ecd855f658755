/*
 * Completes a dropdown exercise when its close button is pressed. It counts how many DropDownItem
 * fields are marked completed and, only if all are, tells stepsOrderManager the step is done and
 * swaps the active and inActive object sets. Pressing early has no effect, and an empty
 * dropDownFields array counts as all completed.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace ComparingMetalPoints
{
    public class DropDownCompleted : MonoBehaviour
    {
        public DropDownItem[] dropDownFields;
        [SerializeField]
        public GameObject[] active;
        [SerializeField]
        public GameObject[] inActive;
        public Button closeButton;
        public int stepIndex;
        public StepsOrderTemplate stepsOrderManager;

        private void Start()
        {
            closeButton.onClick.AddListener(AllCompleted);
        }
        public void AllCompleted()
        {
            int counter = 0;
            foreach (var dropDown in dropDownFields)
            {
                if (dropDown.completed)
                {
                    counter++;
                }
            // Logs the running count on every iteration, because it sits inside the loop.
            Debug.Log(counter);
            }
            if (counter == dropDownFields.Length)
            {
            Debug.Log("enterrrrrrrrrrrrrrrrred");
                stepsOrderManager.SetStepCompleted();
                OpenButtonClick();
            }
        }

        public void OpenButtonClick()
        {
            foreach (var item in active)
            {
                item.SetActive(true);
            }
            foreach (var item in inActive)
            {
                item.SetActive(false);
            }
        }
    }
}
