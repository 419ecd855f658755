/*
 * Runs the text typed into a legacy or TextMeshPro input field through
 * LanguageManager.FixArabicText, writes the result into a separate display text and keeps it in
 * currentText. IsTMPRO decides which input and display pair is used, so only that pair needs to be
 * assigned. Pressing on the field switches FPSManager's isActiveKeyBoard off, and the pointer
 * leaving it switches the flag back on.
 */
using AutoLocalization;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Template
{
    public class ArabicInputField : MonoBehaviour, IPointerDownHandler, IPointerExitHandler
    {
        public string currentText;
        [SerializeField] bool IsTMPRO;
        [SerializeField] Text textView;
        [SerializeField] TextMeshProUGUI textTMPView;

        InputField input;
        TMP_InputField tmInputField;
        private void Awake()
        {
            input = GetComponent<InputField>();
            tmInputField = GetComponent<TMP_InputField>();
        }
        private void Start()
        {
            // The listener ignores the value it is passed; OnTextChanched rereads the field's text
            // itself.
            if (IsTMPRO)
            {
                tmInputField.onValueChanged.AddListener(a => OnTextChanched());
            }
            else
            {
                input.onValueChanged.AddListener(a => OnTextChanched());
            }
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            FPSManager.instance.isActiveKeyBoard = false;
        }
        public void OnPointerExit(PointerEventData eventData)
        {
            FPSManager.instance.isActiveKeyBoard = true;
        }


        /// <summary>
        /// currentText receives the fixed display string, not the raw typed text.
        /// </summary>
        void OnTextChanched()
        {
            if (IsTMPRO)
            {
                textTMPView.text = LanguageManager.instance.FixArabicText(tmInputField.text);
                currentText = textTMPView.text;
            }
            else
            {
                textView.text = LanguageManager.instance.FixArabicText(input.text);
                currentText = textView.text;
            }
        }
    }
}
