/*
 * Makes every input field whose index matches the current instruction interactable. Fields are
 * never made non-interactable here.
 */
using UnityEngine;

using TMPro;
using Template;

namespace PopcornPressure_DORDEREN_12
{
    /// <summary>
    /// EnableField pairs an instruction index with the GameObject that holds a TMP_InputField.
    /// </summary>
    [System.Serializable]
    public class EnableField
    {
        public int index;
        public GameObject Field;
    }

    public class EnableInputFields : MonoBehaviour
    {
        public EnableField[] enableField;
        public void Enable()
        {
            for (int i = 0; i < enableField.Length; i++)
            {
                if (enableField[i].index == ListInstructionsManager.instance.currentIndex)
                    enableField[i].Field.GetComponent<TMP_InputField>().interactable = true;
            }
        }
    }
}
