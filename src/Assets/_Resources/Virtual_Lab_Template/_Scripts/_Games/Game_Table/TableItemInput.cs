/*
 * Sets stepCompleted whenever editing of the TMP_InputField on this object ends, whatever the
 * text; TableReference reads the flag and nothing here clears it.
 */
using UnityEngine;
using TMPro;

namespace Template
{
    public class TableItemInput : MonoBehaviour
    {

        public bool stepCompleted;

        TMP_InputField inputField;

        private void Awake()
        {
            inputField = GetComponent<TMP_InputField>();
        }

        private void Start()
        {
            inputField.onEndEdit.AddListener(delegate { TextValue(); });
        }

        public void TextValue()
        {
            stepCompleted = true;
        }
    }
}
