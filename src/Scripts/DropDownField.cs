/*
 * Checks a dropdown's selection against an expected index each time the value changes and shows a
 * correct or wrong marker; a correct pick locks the dropdown, marks the item completed and fires
 * onDone.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MeasuringTools
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage;
        public Image wrongImage;
        public UnityEvent onDone;
        void Start()
        {
            this.dropdown.onValueChanged.AddListener(delegate { CheckAnswer(); });
        }
        void CheckAnswer()
        {
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                correctAnswers.completed = true;
                onDone.Invoke();
            }
            else
            {
                // A wrong pick only shows the wrong marker, which stays visible until a correct
                // pick hides it.
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
