/*
 * Shows a text item through FixArabicText and keeps the raw text. The two-argument SetData also
 * stores an index, while the one-argument overload leaves the index unchanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class ItemText : MonoBehaviour
    {
        [SerializeField]        
        private TextMeshProUGUI textUI;

        private string text;

        private int index;

        public void SetData(int index,string text)
        {
            this.index = index;
            this.text = text;

            textUI.text = AutoLocalization.LanguageManager.instance.FixArabicText(text);
        }

        public void SetData(string text)
        {
            this.text = text;
            textUI.text = AutoLocalization.LanguageManager.instance.FixArabicText(text);
        }


    }
}
