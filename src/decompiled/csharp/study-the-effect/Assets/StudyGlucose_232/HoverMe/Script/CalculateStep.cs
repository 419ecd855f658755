/*
 * EnabledInputs makes every field in inputField interactable, and an empty array changes nothing.
 */
using TMPro;
using UnityEngine;

namespace JO_StudyGlucose_232;

public class CalculateStep : MonoBehaviour
{
    public TMP_InputField[] inputField;

    public void EnabledInputs()
    {
        foreach (TMP_InputField field in inputField)
        {
            field.interactable = true;
        }
    }
}
