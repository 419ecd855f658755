/*
 * Checks a dropdown answer each time its selection changes. A match with correctAnswers.index
 * shows the tick, locks the dropdown, marks the item completed and raises onDone. A mismatch only
 * shows the cross.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

namespace DoubleReplacementReactions8
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage, wrongImage;
        public UnityEvent onDone;

        private void Start()
        {
            // The lambda ignores the new index and CheckAnswer reads dropdown.value itself.
            dropdown.onValueChanged.AddListener((int a) => { CheckAnswer(); } );
        }

        private void CheckAnswer() 
        {
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                // Locking after a correct answer means the wrong branch can no longer run, so the
                // cross stays hidden.
                dropdown.interactable = false;
                correctAnswers.completed = true;
                onDone.Invoke();
            }else{
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
