/*
 * Copies the current text of an input field into a text label each time Assign is called, for
 * example from a UI event.
 */
using TMPro;
using UnityEngine;

namespace Factors_affecting_kinetic
{
    public class InputToText : MonoBehaviour
    {
        [SerializeField] TMP_InputField tMP_InputField;
        [SerializeField] TMP_Text tMP_Text;

        public void Assign()
        {
            tMP_Text.text = tMP_InputField.text;
        }
    }
}
