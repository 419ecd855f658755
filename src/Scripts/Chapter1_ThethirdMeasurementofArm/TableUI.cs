/*
 * When the table is enabled, unlocks the input fields for the current instruction: three fields at
 * 7, one at 8 and three more at 9. It never locks fields, so fields unlocked earlier stay
 * editable.
 */
using UnityEngine;
using TMPro;
using Template;
namespace HorzMov_58
{
    public class TableUI : MonoBehaviour
    {
        public TMP_InputField[] inputField;

        void OnEnable()
        {
            EnabledInputfield();
        }

        private void EnabledInputfield()
        {
            // inputField needs at least seven entries for the step-9 branch.
            if (ListInstructionsManager.instance.currentIndex == 7)
            {
                inputField[0].interactable = true;
                inputField[1].interactable = true;
                inputField[2].interactable = true;
            }
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                inputField[3].interactable = true;
            }
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                inputField[4].interactable = true;
                inputField[5].interactable = true;
                inputField[6].interactable = true;
            }
        }

    }
}
