using ArabicSupport;
using TMPro;
using UnityEngine;

namespace AutoLocalization
{
    // Shapes the Arabic of the TextMeshPro text beside it for display: fixedText keeps the text as written,
    // the text component shows it shaped.
    public class ArabicFixerTMPRO : MonoBehaviour
    {
        public string fixedText;
        public bool shouldFixLines = true;
        private TMP_Text textComponent;

        // Whether the component holds its text component; setting it true fetches it.
        public bool IsInitilized
        {
            get { return textComponent != null; }
            set { textComponent = value ? GetComponent<TMP_Text>() : null; }
        }

        private void Awake()
        {
            IsInitilized = true;
        }

        public void SetAndFixText(string text)
        {
            fixedText = text;
            FixLinesUI();
        }

        // Each line is reversed on its own, so the lines still read from the top down.
        public void FixLinesUI()
        {
            Show(GetFixText(fixedText));
        }

        public void FixTextForUI()
        {
            Show(ArabicFixer.Fix(fixedText));
        }

        public string GetFixText(string text)
        {
            return ArabicFixer.Fix(text);
        }

        private void Show(string text)
        {
            if (!IsInitilized)
            {
                IsInitilized = true;
            }
            textComponent.text = text;
        }
    }
}
