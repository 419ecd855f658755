/*
 * Fills the result tables. FillRow(int, float) writes three rounded readings across a row of
 * rowsTexts, choosing the row from the index. It then writes their average in the fourth column,
 * records the average's square, and completes the step once every row has an average.
 * FillRow(float), used by HeatWater, writes each temperature into the next cell of the Arabic or
 * English table according to LanguageIndex. It shows the end buttons at the 20th value and plays a
 * clip from the 9th value on.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Heateing_Curve
{
    public class TableManager : MonoBehaviour
    {
        public static TableManager instance;

        [SerializeField]
        private ColumnTexts[] rowsTexts;

        [SerializeField]
        private TextMeshProUGUI[] tableTextAR;

        [SerializeField]
        private TextMeshProUGUI[] tableTextEN;

        public Button endButtonAR;

        public Button endButtonEN;

        List<float> correctSquaredAvg = new List<float>();

        public AudioSource audioSource;
        public AudioClip clip;

        private bool isOpenFPS;

        private int avgCounter = 0;
        private int columnCounter;
        private float avg;
        private float sum;
        private int index;
        int count;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void FillRow(int index, float value)
        {
            value = RoundValue(value);
            // The row is index / 20 − 1 by integer division, so 20 gives row 0 and 45 gives row 1.
            index = index / 20 - 1;
            sum = RoundValue(sum + value);
            rowsTexts[index].col[columnCounter].text = value.ToString();
            if (columnCounter == 2)
            {
                // For example, readings 1.2, 1.3 and 1.4 sum to 3.9 and average 1.3, which is
                // stored as 1.69 in correctSquaredAvg.
                avg = RoundValue(sum / 3);
                correctSquaredAvg.Add(Mathf.Pow(avg, 2));
                rowsTexts[index].col[3].text = avg.ToString("0.000");
                columnCounter = 0;
                sum = 0;
                avg = 0;
                avgCounter++;
                if (avgCounter >= rowsTexts.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
            else
            {
                columnCounter++;
            }
        }

        private float RoundValue(float v)
        {
            // Rounds to three decimal places: 1.23456 becomes 1.235.
            return Mathf.Round(v * 1000) / 1000;
        }

        public void FillRow(float temp)
        {
            if (Template.SettingsManager.instance.LanguageIndex == 0)
            {
                tableTextAR[count].text = temp.ToString();
                tableTextAR[index].enabled = true;
                count++;
                index++;
            }

            if (Template.SettingsManager.instance.LanguageIndex == 1)
            {
                tableTextEN[count].text = temp.ToString();
                tableTextEN[index].enabled = true;
                count++;
                index++;
            }

            // count is the number of values written so far; a language index other than 0 or 1
            // writes nothing and leaves count unchanged.
            if (count == 20)
            {
                endButtonAR.gameObject.SetActive(true);
                endButtonEN.gameObject.SetActive(true);
            }

            if (count >= 9)
            {
                audioSource.PlayOneShot(clip);
            }
        }
    }
}
