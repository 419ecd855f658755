/*
 * Reads a number from either a TextMeshPro input field or a text label when the button is clicked.
 * It stores the number in the shared CopyPastManager, where a Past button can later write it out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TransferData
{
    [RequireComponent(typeof(Button))]
    public class Copy : MonoBehaviour
    {
        [SerializeField]
        bool isInputFiledText;

        [SerializeField]
        private TMPro.TMP_InputField tMP_InputField;

        [SerializeField]
        private TMPro.TextMeshProUGUI text_Meshpro;

        private Button button;
        void Awake()
        {
            button = GetComponent<Button>();

        }
        void Start()
        {
            button.onClick.AddListener(GetValue);
        }

        void GetValue()
        {
            float value = 0;
            // The flag picks which of the two serialized references is read, so only that one has
            // to be assigned.
            if (isInputFiledText)
            {
                // float.Parse throws on text that is not a number, including empty text, and
                // SetValue is then never reached.
                value = float.Parse(tMP_InputField.text);
            }
            else
            {
                value = float.Parse(text_Meshpro.text); ;
            }

            CopyPastManager.instance.SetValue(value);
        }
    }
}
