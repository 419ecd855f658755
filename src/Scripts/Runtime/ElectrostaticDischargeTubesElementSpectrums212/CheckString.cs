/*
 * Fires doneCheck when editing of the sibling TMP_InputField ends with any text that is not only
 * whitespace.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ElectrostaticDischargeTubesElementSpectrums212
{
    public class CheckString : MonoBehaviour
    {
        public UnityEvent doneCheck;
        TMP_InputField inputField;
        private void Awake()
        {
            inputField = GetComponent<TMP_InputField>();
        }
        // Start is called before the first frame update
        void Start()
        {
            inputField.onEndEdit.AddListener(CheckStringNotEmpty);
        }
        void CheckStringNotEmpty(string text)
        {
            // TrimStart removes only leading whitespace, so text made entirely of whitespace is
            // ignored while "  a" passes.
            if (!string.IsNullOrEmpty(text.TrimStart()))
            {
                doneCheck.Invoke();
            }

        }
    }
}
