/*
 * Unlocks TMP input fields for the current instruction, but only when the caller's field number
 * equals ListInstructionsManager's current index. Every matching EnableField entry is unlocked,
 * not just the first.
 */
using UnityEngine;

using TMPro;
using Template;

namespace PopcornPressure_DORDEREN_12
{
    public class AfterWeightEnableFields : MonoBehaviour
    {
        public EnableField[] enableField;
        public void Enable(int field)
        {
            if (field == ListInstructionsManager.instance.currentIndex)
            {
                for (int i = 0; i < enableField.Length; i++)
                {
                    if (enableField[i].index == ListInstructionsManager.instance.currentIndex)
                        enableField[i].Field.GetComponent<TMP_InputField>().interactable = true;
                }
            }
        }
    }
}
