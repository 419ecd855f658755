/*
 * Completes instruction 21 when the next button is pressed and at least one table field holds
 * text.
 */
using TMPro;
using UnityEngine;
using Template;
using UnityEngine.UI;
namespace investigating_the_chromosomes
{
    public class TableUI : MonoBehaviour
    {
        public TMP_InputField[] _InputField;
        public Button nextButton;
        private void Start()
        {
            nextButton.onClick.AddListener(CheckIfWrite);
        }
        public void CheckIfWrite()
        {
            if (ListInstructionsManager.instance.currentIndex == 21)
            {
                foreach (var item in _InputField)
                {
                    // SetComplete runs once for each non-empty field; when all fields are empty
                    // nothing is completed.
                    if (item.text != string.Empty)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                }
            }
        }
    }
}
