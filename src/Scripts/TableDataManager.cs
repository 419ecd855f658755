/*
 * Totals the data table the user fills in and reports step progress. CheckForValues sums the cell
 * values into sum1 and notes any zero cell. IncrementDone completes step 11 once every
 * CheckIsIncrement is done. FinshEditing sums the total, percentage and duration fields into sum2
 * to sum4, counting the non-empty fields to decide which step to complete.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace CellDivision
{
    public class TableDataManager : MonoBehaviour
    {
        private int coutNumber = 0;
        private bool isFinshCounting = false;
        private bool isDone = false;
        public TMP_InputField[] durationFields, total, percentage;
        public CellValue[] cells;
        public CheckIsIncrement[] valueIncrement;
        public Button enterButton;
        private bool thereIsZero = false;
        public SetpData setp;
        public static TableDataManager instance;
        public TextMeshProUGUI sum1, sum2, sum3, sum4;
        private int sum1v, sum2v, sum4v;
        private float sum3v;
        void Awake()
        {
            instance = this;
            enterButton.onClick.AddListener(IncrementDone);
        }

        public void CheckForValues()
        {
            thereIsZero = false;
            sum1v = 0;
            foreach (var item in cells)
            {
                if (item.isZero)
                {
                    thereIsZero = true;
                }
                sum1v += item.value;
            }
            sum1.text = sum1v.ToString();
        }
        public void IncrementDone()
        {
            int checkIsDone = 0;
            foreach (CheckIsIncrement item in valueIncrement)
            {
                if (item.isDone) 
                { 
                    checkIsDone ++;
                }
                // The check sits inside the loop, so it fires on the iteration where the count
                // reaches the array length, which happens only if every item is done. With an
                // empty array nothing fires.
                if(checkIsDone == valueIncrement.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(11);
                }
            }
            
        }
        public void FinshEditing()
        {
            coutNumber = 0;
            sum2v = 0;
            foreach (var item in total)
            {
                // Empty fields are skipped. Any other text goes to int.Parse, which throws on
                // non-numeric input and stops the rest of this method.
                if(item.text.CompareTo("") != 0)
                {
                    coutNumber++;
                    sum2v +=int.Parse(item.text);
                }
            }
            sum2.text = sum2v.ToString();
            sum3v = 0;
            foreach (var item in percentage)
            {
                if(item.text.CompareTo("") != 0)
                {
                    coutNumber++;
                    // Percentages use float.Parse, so only these fields accept decimals, read with
                    // the current culture's separator.
                    sum3v += float.Parse(item.text);
                }
            }
            sum3.text = sum3v.ToString();
            sum4v = 0;
            foreach (var item in durationFields)
            {
                if(item.text.CompareTo("")!=0)
                {
                    coutNumber++;
                    sum4v += int.Parse(item.text);
                }
            }
            sum4.text = sum4v.ToString();
            //if done 
            if (coutNumber == 10 && !isFinshCounting)
            {
                StepsOrderManager.instance.SetStepCompleted();
                isFinshCounting = true;
            }
            if (coutNumber == 15 && isFinshCounting && !isDone)
            {
                StepsOrderManager.instance.SetStepCompleted();
                isDone = true;
            }
        }
    }
}
