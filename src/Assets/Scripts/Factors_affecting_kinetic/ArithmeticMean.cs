/*
 * Sets the expected answer for a validated input field to the average of two numeric fields. The
 * average is computed once in Start from the two fields' current text and is handed to the
 * ValidateInputField on this object each time the answer field changes.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Validate;

namespace Factors_affecting_kinetic
{
    public class ArithmeticMean : MonoBehaviour
    {
        [SerializeField] TMP_InputField[] tMP_InputField;
        [SerializeField] TMP_InputField arithmeticMean_InputField;

        float result;
        float num1;
        float num2;
        private void Start()
        {
            // Parsed with the invariant culture, so "2.5" and "3.5" give 2.5 and 3.5 and a result
            // of 3 whatever the device locale. Later edits to these two fields do not change
            // result.
            num1 = float.Parse(tMP_InputField[0].text, CultureInfo.InvariantCulture.NumberFormat);
            num2 = float.Parse(tMP_InputField[1].text, CultureInfo.InvariantCulture.NumberFormat);
            result = (num1 + num2) / 2;
            arithmeticMean_InputField.onValueChanged.AddListener(a => { ArithmeticMeanEquation(); });
        }
        public void ArithmeticMeanEquation()
        {
            // Runs on every keystroke in the answer field and always writes the value fixed in
            // Start.
            GetComponent<ValidateInputField>().correctNumber = result;
        }
    }
}
