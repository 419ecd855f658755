/*
 * Drives the results table. The button completes step 7 once every cable of the first dish is
 * added, and step 8 once every dish is complete and a dropdown has changed after that. Dish
 * onAdded events unlock the table button, dropdown changes set the step-eight flag, and OnEnable
 * unlocks the dropdowns only while instruction 8 is current.
 */
using TMPro;
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace CompareStrengthsAcids
{
    #region T
    public class TablePanel : MonoBehaviour
    {
        [SerializeField] TMP_Dropdown[] dropdown;
        [SerializeField] CableStep[] firstDish;
        [SerializeField] CabelsManager[] dishes;
        [SerializeField] Button button;
        [SerializeField] Button tableButton;
        /// <summary>
        /// Step index that GoNext completes once isStepNine is set.
        /// </summary>
        int index = 8;
        bool isStepNine; 
        bool oneShot;
        private void Awake()
        {
            button.onClick.AddListener(GoNext);
            // Only dropdowns 1 to 3 are wired; element 0 raises nothing here.
            dropdown[1].onValueChanged.AddListener((int a) =>
            {
                CompleteStep();
            });
            dropdown[2].onValueChanged.AddListener((int a) =>
            {
                CompleteStep();
            });
            dropdown[3].onValueChanged.AddListener((int a) =>
            {
                CompleteStep();
            });
            OnDoneListener();
        }
        private void OnEnable()
        {
            InterActbleDropDown();
        }
        void OnDoneListener()
        {
            foreach (var item in dishes)
            {
                item.onAdded.AddListener(EnableTableButton);
            }
        }

        void InterActbleDropDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                dropdown[1].interactable = true;
                dropdown[2].interactable = true;
                dropdown[3].interactable = true;
            }
        }

        void GoNext()
        {
            CompleteFirstDish();
            // CompleteFirstDish runs first, so one click can complete step 7 and then step 8.
            if (isStepNine)
            {
                StepsOrderManager.instance.SetStepCompleted(index);
            }
        }

        void CompleteStep()
        {
            int eventCount = 0;
            // With three dishes and two complete, eventCount ends at 2 and the flag stays false.
            // The flag is never cleared once set, and an empty array never sets it.
            for (int i = 0; i < dishes.Length; i++)
            {
                if (dishes[i].AllInDish)
                {
                    eventCount++;
                }
                if (eventCount == dishes.Length)
                {
                    isStepNine = true;
                }
            }
        }
        public void EnableTableButton()
        {
            int eventCount = 0;
            for (int i = 0; i < dishes.Length; i++)
            {
                if (dishes[i].AllInDish)
                {
                    eventCount++;
                }
                if (eventCount == dishes.Length)
                {
                    tableButton.interactable = true;
                }
            }
        }

        void CompleteFirstDish()
        {
            // oneShot keeps step 7 from being completed twice and the table button from being
            // disabled again on later clicks.
            if (!oneShot)
            {
                int eventCount = 0;
                for (int i = 0; i < firstDish.Length; i++)
                {
                    if (firstDish[i].cabelsAdded)
                    {
                        eventCount++;
                    }
                    if (eventCount == firstDish.Length)
                    {
                        tableButton.interactable = false;
                        StepsOrderManager.instance.SetStepCompleted(7);
                        oneShot = true;
                    }
                }
            }

        }
    }
    #endregion
}
