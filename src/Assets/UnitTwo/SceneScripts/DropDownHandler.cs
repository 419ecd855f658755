/*
 * Checks a table of dropdown answers arranged in rows with two columns. Each dropdown carries a
 * DropDownItem that names its row and column. A change stores the caption text in answerd and,
 * when both columns of a row equal correctAnswers, shows that row's equation.
 * CheckIfHeFinishedTable completes the step once every equation is shown.
 */
using AutoLocalization;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Replacment
{
    [System.Serializable]
    public class Answer
    {
        public string a;
        public string b;
    }

    public class DropDownHandler : MonoBehaviour, IPointerExitHandler
    {
        [SerializeField] TMP_Dropdown[] dropdown;
        [SerializeField] GameObject[] equations;
        [SerializeField] Answer[] correctAnswers;
        [SerializeField] Answer[] answerd;



        void Start()
        {
            foreach (TMP_Dropdown item in dropdown)
            {
                // The lambda captures the loop's own item, so each listener reports the dropdown
                // that actually changed.
                item.onValueChanged.AddListener(delegate { DropDownItemSelected(item); });

            }
          
            // Seeds answerd from the captions in pairs: row k takes dropdown 2k as a and 2k+1 as
            // b, so three rows need six dropdowns.
            int i = 0;
            foreach (var item in answerd)
            {
                item.a = dropdown[i].captionText.text;
                i++;
                item.b = dropdown[i].captionText.text;
                i++;
            }
        }

        public void DropDownItemSelected(TMP_Dropdown dropdown)
        {
            int n = 0;

            DropDownItem dropDownMenu = dropdown.GetComponent<DropDownItem>();
            dropDownMenu.completed = true;

            foreach (TMP_Dropdown item in this.dropdown)
            {
                if (item.GetComponent<DropDownItem>().completed)
                {
                    n++;
                }
            }

            if (dropDownMenu.columKey == 'a')
            {
                answerd[dropDownMenu.index].a = dropdown.captionText.text;
            }
            else
            {
                answerd[dropDownMenu.index].b = dropdown.captionText.text;
            }
            CheckAnswer(dropDownMenu.index);
        }

        void CheckAnswer(int index)
        {
            // Compares the displayed caption text as exact strings; an equation is only ever
            // activated here, never hidden again.
            if (answerd[index].a == correctAnswers[index].a &&
                answerd[index].b == correctAnswers[index].b)
            {
                equations[index].SetActive(true);
            }
        }
        public void CheckIfHeFinishedTable()
        {
            int index = 0;
            foreach (var item in equations)
            {
                if (item.activeSelf)
                {
                    index++;
                }
            }
            if (index == equations.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }

        }

        public void OnPointerExit(PointerEventData eventData)
        {
           
        }
    }
}
