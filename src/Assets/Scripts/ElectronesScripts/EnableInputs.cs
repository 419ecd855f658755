/*
 * Unlocks one element's set of answer dropdowns, but only while the instruction list is not
 * completed. Language index 0 uses the _DropdownAR array, index 1 uses _DropdownEN, and any other
 * index does nothing.
 */
using UnityEngine;
using TMPro;
using Template;
using System;

namespace Electrones
{
    /// <summary>
    /// Serializable so that each pair of dropdown arrays can be edited in the Inspector as one
    /// element of inputs.
    /// </summary>
    [Serializable]
    public class LanguageInputs
    {
        public TMP_Dropdown[] _DropdownAR;
        public TMP_Dropdown[] _DropdownEN;
    }

    public class EnableInputs : MonoBehaviour
    {
        public LanguageInputs[] inputs;
        /// <summary>
        /// index selects the inputs element and must be within its length, or the access throws.
        /// </summary>
        public void ActiveInputs(int index)
        {
            switch (SettingsManager.instance.LanguageIndex)
            {
                case 0:
                    if (!ListInstructionsManager.instance.Completed)
                    {
                        foreach (TMP_Dropdown _Dropdown in inputs[index]._DropdownAR)
                        {
                            _Dropdown.interactable = true;
                        }
                    }
                    break;

                case 1:
                    if (!ListInstructionsManager.instance.Completed)
                    {
                        foreach (TMP_Dropdown _Dropdown in inputs[index]._DropdownEN)
                        {
                            _Dropdown.interactable = true;
                        }
                    }
                    break;
            }

           
        }
    }
}
