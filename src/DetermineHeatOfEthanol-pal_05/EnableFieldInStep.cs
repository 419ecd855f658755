/*
 * Makes a listed input field interactable when Enable is called with its index while the
 * instruction list is at that same step.
 */
using Template;
using UnityEngine;
using TMPro;
namespace DetermineHeatOfEthanol_pal_05
{
    [System.Serializable]
    public class EnableFields
    {
        public int index;
        public GameObject Field;
    }
    public class EnableFieldInStep : MonoBehaviour
    {
        public EnableFields[] enableField;
        public void Enable(int index)
        {
            // Every entry with a matching index is enabled, not only the first. Each Field needs a
            // TMP_InputField, or the interactable access fails.
            for (int i = 0; i < enableField.Length; i++)
            {
                if (enableField[i].index == index)
                {
                    if (ListInstructionsManager.instance.currentIndex == index)
                    {
                        enableField[i].Field.GetComponent<TMP_InputField>().interactable = true;
                    }
                }
            }
        }
    }
}
