/*
 * Unlocks every input field when a collider whose GameObject is named weight enters this trigger.
 * Any other object is ignored.
 */
using TMPro;
using UnityEngine;

namespace JO_StudyGlucose_232;

public class TableInput : MonoBehaviour
{
    public TMP_InputField[] inputField;

    private string objectName = "weight";

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == objectName)
        {
            foreach (TMP_InputField field in inputField)
            {
                field.interactable = true;
            }
        }
    }
}
