/*
 * On click, writes the value held by CopyPastManager into either an input field or a text label,
 * rounding it first if asked. Rounding changes the shared value, so later pastes also get the
 * rounded number.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TransferData
{
    [RequireComponent(typeof(Button))]
    public class Past : MonoBehaviour
    {
        [SerializeField]
        private bool isInputFieldText;

        [SerializeField]
        [Space]
        private TMPro.TextMeshProUGUI text_Meshpro;

        [SerializeField]
        private TMPro.TMP_InputField tMP_InputField;

        [SerializeField]
        [Space]
        [Header("In case you wanna round the value")]
        bool roundIt;

        /// <summary>
        /// Scale passed to CopyPastManager.RoundIt; the default of 1000 keeps three decimal places.
        /// </summary>
        [SerializeField]
        float digits = 1000;

        private Button button;

        private void Awake()
        {
            button = GetComponent<Button>();
        }
        private void Start()
        {
            button.onClick.AddListener(SetValue);
        }

        private void SetValue()
        {
            if (roundIt)
            {
                CopyPastManager.instance.RoundIt(digits);
            }
            if (isInputFieldText)
            {
                // ToString uses the current culture, so the decimal separator follows the device
                // settings.
                tMP_InputField.text = CopyPastManager.instance.GetCrurrentValue().ToString();
            }
            else
            {
                text_Meshpro.text = CopyPastManager.instance.GetCrurrentValue().ToString();
            }
        }
    }
}
