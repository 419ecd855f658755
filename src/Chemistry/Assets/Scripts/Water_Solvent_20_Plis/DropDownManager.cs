/*
 * Advances a chain of dropdowns. Each completed item completes the current step and unlocks the
 * next dropdown.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace Water_Solvent_20_Plis
{
    public class DropDownManager : MonoBehaviour
    {
        public DropDownItem[] dropDownItems;
        public TMP_Dropdown[] dropDown;


        public int counter;
        public void OnCompleteDropDown(int index)
        {
            if (dropDownItems[index].completed)
            {
                StepsOrderManager.instance.SetStepCompleted();
                // Clearing the flag stops a repeated call for the same item from completing
                // another step.
                dropDownItems[index].completed = false;
                counter++;

                // Called for indices 0 to 3 in order, counter runs 1 to 4, so dropDown[1] to
                // dropDown[3] are unlocked and dropDown must hold at least 4 entries.
                if (counter <= 3)
                {

                    dropDown[index + 1].interactable = true;
                }

            }


        }

    }
}
