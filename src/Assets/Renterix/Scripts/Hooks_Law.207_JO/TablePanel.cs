/*
 * Makes one entry of the inputField array editable; fieldIndex must be within the array bounds,
 * and nothing here makes a field read-only again.
 */
using Template;
using TMPro;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class TablePanel : MonoBehaviour
    {
        public TMP_InputField[] inputField;

        public void WeightsInteractbleFields(int fieldIndex)
        {
            inputField[fieldIndex].interactable = true;
            
        }
    }
}
