/*
 * Fills the results table. Each reading goes into the row for its distance, and the third reading
 * in a row closes it with the average. Closing a row also sets the matching answer fields to
 * expect the squared average. Both language copies of the table and the fields are updated
 * together. When every row has an average, the step completes and the ball is frozen.
 * DeltaTimeSquare then places the learner's squared value, and CheckIfDone waits for all answer
 * fields of the active language.
 */
using System.Collections.Generic;
using System.Linq;
using Template;
using UnityEngine;
using UnityEngine.UI;
using Validate;

namespace Acceleration
{
    [System.Serializable]
    public class ColumnValues
    {
        public float[] col;
    }
    /// <summary>
    /// One table row of Text cells. Columns 0–2 hold readings, column 3 the average, and the last
    /// column the squared value.
    /// </summary>
    [System.Serializable]
    public class ColumnTexts
    {
        public Text[] col;
    }

    public class TableManager : MonoBehaviour
    {
        public static TableManager instance;
        public Transform ball;
        public ColumnTexts[] rowsTexts;
        public ColumnTexts[] rowsTextsEn;
        public ValidateInputField[] inputTexts;
        public ValidateInputField[] inputTextsEn;
        public float errorValue;
        public Text calcRes;
        public Text calcResEn;

        /// <summary>
        /// Column for the next reading, from 0 to 2. It is shared by all rows, so the three
        /// readings of one distance must arrive before the next distance's.
        /// </summary>
        int columnCounter;

        float avg;
        float sum;
        int avgCounter;
        /// <summary>
        /// Squared averages in the order rows were closed. DeltaTimeSquare finds a row by matching
        /// a value in this list.
        /// </summary>
        List<float> correctSquaredAvg = new List<float>();
        private List<Vector2> graphValues = new List<Vector2>();

        float value;

        bool isDone;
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
            // Maps a distance to a row with distance/20 − 1, for example 20→0 and 60→2. Any
            // distance below 20 gives a negative row.
            index = index / 20 - 1;

            // The running sum is rounded to three decimals at each step, like the readings.
            sum = RoundValue(sum + value);

            rowsTexts[index].col[columnCounter].text = value.ToString();
            rowsTextsEn[index].col[columnCounter].text = value.ToString();

            if (columnCounter == 2)
            {
                avg = RoundValue(sum / 3);

                // Squares the average and rounds to three decimals, for example 1.249 → 1.560001 →
                // 1.56.
                correctSquaredAvg.Add(Mathf.Round(Mathf.Pow(avg, 2)*1000)/1000);

                rowsTexts[index].col[3].text = avg.ToString("0.000");
                rowsTextsEn[index].col[3].text = avg.ToString("0.000");

                // An answer is accepted within errorValue of the squared average.
                inputTexts[index].correctNumber = correctSquaredAvg[correctSquaredAvg.Count-1];
                inputTexts[index].maxCorrectNumber = correctSquaredAvg[correctSquaredAvg.Count - 1] + errorValue;
                inputTexts[index].minCorrectNumber = correctSquaredAvg[correctSquaredAvg.Count - 1] - errorValue;

                inputTextsEn[index].correctNumber = correctSquaredAvg[correctSquaredAvg.Count - 1];
                inputTextsEn[index].maxCorrectNumber = correctSquaredAvg[correctSquaredAvg.Count - 1] + errorValue;
                inputTextsEn[index].minCorrectNumber = correctSquaredAvg[correctSquaredAvg.Count - 1] - errorValue;

                columnCounter = 0;
                sum = 0;
                avg = 0;
                avgCounter++;

                // isDone limits the completion and freezing to a single time.
                if (avgCounter >= rowsTexts.Length && !isDone)
                {
                    isDone = true;
                    StepsOrderTemplate.instance.SetStepCompleted();

                    // Freezing all position and rotation axes holds the ball still.
                    ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX |
                                                                 RigidbodyConstraints.FreezePositionY |
                                                                 RigidbodyConstraints.FreezePositionZ |
                                                                 RigidbodyConstraints.FreezeRotationX |
                                                                 RigidbodyConstraints.FreezeRotationY |
                                                                 RigidbodyConstraints.FreezeRotationZ;
                }
            }
            else
            {
                columnCounter++;
            }
        }

        /// <summary>
        /// Reads the squared value from whichever language's result text is active and rounds it to
        /// three decimals. If the rounded value equals a stored squared average, it goes into that
        /// row's last column, and the pair (value, CurrentDistance) is kept as a graph point.
        /// </summary>
        public void DeltaTimeSquare()
        {
            int index = rowsTexts[0].col.Length - 1;
            if (calcRes.isActiveAndEnabled)
            {
                value = float.Parse(calcRes.text);
            }
            else if (calcResEn.isActiveAndEnabled)
            {
                value = float.Parse(calcResEn.text);
            }
            value = Mathf.Round(value * 1000) / 1000;

            // The match is exact float equality after the same rounding used when storing. If two
            // rows share a value, IndexOf picks the first.
            if (correctSquaredAvg.Contains(value))
            {
                int ind = correctSquaredAvg.IndexOf(value);

                rowsTexts[ind].col[index].text = value.ToString("0.000");
                rowsTextsEn[ind].col[index].text = value.ToString("0.000");

                graphValues.Add(new Vector2(value, ExperimentManager.instance.CurrentDistance()));
            }

            for (int i = 1; i < 5; i++)
            {
                if (rowsTexts[i].col[index].text == "")
                {

                    return;
                }

                if (rowsTextsEn[i].col[index].text == "")
                {

                    return;
                }

            }

            
        }

        /// <summary>
        /// Completes the step only when every answer field of the current language reports done.
        /// Language 0 uses the first set of fields and any other language uses the second.
        /// </summary>
        public void CheckIfDone()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                foreach (var r in inputTexts)
                {
                    if (!r.isDone)
                        return;
                }
            }
            else
            {
                foreach (var t in inputTextsEn)
                {
                    if (!t.isDone)
                        return;
                }
            }

            StepsOrderTemplate.instance.SetStepCompleted();
            return;
        }

        float RoundValue(float v)
        {
            return Mathf.Round(v * 1000) / 1000;
        }
    }
}
