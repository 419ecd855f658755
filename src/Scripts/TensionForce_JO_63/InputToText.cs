/*
 * Assign copies the input field's current text into the text label each time it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace TensionForce_JO_63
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
