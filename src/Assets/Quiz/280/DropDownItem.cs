/*
 * Wraps a TMP dropdown for one question. SetData stores the correct option index and fills the
 * options from a string array, each selection change records the chosen index, and CheckAnswer
 * compares the two.
 */
using TMPro;
using UnityEngine;

namespace Quiz
{
    public class DropDownItem : MonoBehaviour
    {
        [SerializeField]
        private TMP_Dropdown dropdown;

        /// <summary>
        /// Starts at 0 and changes only through onValueChanged, so a dropdown the user never
        /// touches answers as option 0.
        /// </summary>
        private int choseIndex;
        private int correctIndex;
        private int index;

        private string answerd;

        string[] items;
        void Start()
        {
            dropdown.onValueChanged.AddListener(delegate { DropDownItemSelected(dropdown); });
        }

        public void SetData(int index, string[] items)
        {
            correctIndex = index;
            this.items = items;
            SetData();
        }

        private void DropDownItemSelected(TMP_Dropdown dropdown)
        {
            choseIndex = dropdown.value;
        }


        void SetData()
        {
            dropdown.options.Clear();
            for (int i = 0; i < items.Length; i++)
            {
                dropdown.options.Add(new TMP_Dropdown.OptionData()
                {
                    text = AutoLocalization.LanguageManager.instance.FixArabicText(items[i])
                });
            }

            // An empty array hides the dropdown; its options are still cleared first.
            if (items.Length == 0)
            {
                dropdown.gameObject.SetActive(false);
            }
        }

        public bool CheckAnswer()
        {
            if (choseIndex == correctIndex)
            {
                return true;
            }

            return false;
        }
    }
}
