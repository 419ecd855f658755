/*
 * Holds an inspector-assigned array of ArabicInputField references; it has no behavior.
 */
using UnityEngine;

namespace Template
{
    public class SaveInputData : MonoBehaviour
    {
        public ArabicInputField[] arabicInputField;


    }
}
