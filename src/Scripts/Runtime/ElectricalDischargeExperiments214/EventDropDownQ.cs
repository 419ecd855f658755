/*
 * Grades two dropdown questions, each shown as a plain and an En dropdown. Every value change is
 * compared with a fixed option index, 1 for the first question and 2 for the second. A correct
 * pick locks the dropdown, tints it green, completes step 8 or 9 through StepsOrderManager and
 * puts the tablet back. A wrong pick shows a message and tints the dropdown red, leaving it open
 * for another try.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElectricalDischargeExperiments214
{
    public class EventDropDownQ : MonoBehaviour
    {
        public TabletFocusOn tablet;
        public const int stepIndex1 = 8;
        public const int stepIndex2 = 9;
        public TMP_Dropdown tMP_Dropdown1;
        public TMP_Dropdown tMP_Dropdown1En;
        public TMP_Dropdown tMP_Dropdown2;
        public TMP_Dropdown tMP_Dropdown2En;

        void Start()
        {
            // ثبت event listener برای هر دراپ‌داون
            tMP_Dropdown1.onValueChanged.AddListener((int a) => CheckAnswer(tMP_Dropdown1, 1, stepIndex1));
            // The lambdas ignore the passed value a and read tMP_Dropdown.value inside
            // CheckAnswer.
            tMP_Dropdown1En.onValueChanged.AddListener((int a) => CheckAnswer(tMP_Dropdown1En, 1, stepIndex1));
            tMP_Dropdown2.onValueChanged.AddListener((int a) => CheckAnswer(tMP_Dropdown2,2, stepIndex2));
            tMP_Dropdown2En.onValueChanged.AddListener((int a) => CheckAnswer(tMP_Dropdown2En,2, stepIndex2));
        }

        void CheckAnswer(TMP_Dropdown tMP_Dropdown,int correctAnswer,int stepIndex)
        {
           
            // value is the zero-based option index, so a correctAnswer of 1 means the second entry
            // in the list.
            if (tMP_Dropdown.value == correctAnswer)
            {
                tMP_Dropdown.interactable = false;
                ColorBlock a = tMP_Dropdown.colors;
                a.selectedColor = Color.green;
                a.normalColor = Color.green;
                a.highlightedColor = Color.green;
                // The dropdown becomes non-interactable above, so it draws with disabledColor;
                // setting that colour to green keeps the answer visibly green.
                a.disabledColor = Color.green;
                tMP_Dropdown.colors = a;
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
                tablet.PutObjectBack();
            }
            else
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("IncorrectAnswer",false,1f);
                // The wrong branch leaves interactable on and disabledColor untouched, so the user
                // can pick again.
                ColorBlock a = tMP_Dropdown.colors;
                a.selectedColor = Color.red;
                a.normalColor = Color.red;
                a.highlightedColor = Color.red;
                tMP_Dropdown.colors = a;

            }
        }
        public void HideDrop()
        {
            tMP_Dropdown1.Hide();
            tMP_Dropdown1En.Hide();
            tMP_Dropdown2.Hide();
            tMP_Dropdown2En.Hide();
        }
    }
}
