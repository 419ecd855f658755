/*
 * Results table for three cubes, plus the checks on the student's density answers. Mass rows come
 * in through FillMassValues and dimensions through FillDim, which works out each row's volume and
 * density, rounds the density to two places and stores it. After the ninth dimension the three
 * density input fields open with those values as answers, and the average is appended. Each
 * validated input calls CheckValue, which compares the entry with the stored value at two
 * decimals; three matches open the average field and four complete the average step. Reset clears
 * everything for the next wood sample.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Wood;

namespace How_do_I_determine_the_density_of_some_objects
{
    public class TableManager : MonoBehaviour
    {
        public static TableManager instance;
        public Column[] row;
        public ColumnTextRef[] rowTextREf;
        /// <summary>
        /// Unrounded density per row, indexed by rowIndexCounter.
        /// </summary>
        public double[] density;
        public Text txtDisplay;
        public EventStepType[] eventStepType;
        /// <summary>
        /// Index into densitiyValues, used when CheckValue gets no index of its own.
        /// </summary>
        private int densityCellsCounter = 0;
        /// <summary>
        /// Next column for FillDim: 1 to 3 hold the dimensions, and reaching 4 means the row is
        /// full.
        /// </summary>
        int colIndex = 1;
        double VolumeCalculation = 1;
        double DensityCaluculation = 1;
        [SerializeField] InputField InputField1;
        [SerializeField] InputField InputField2;
        [SerializeField] InputField InputField3;
        [SerializeField] InputField InputField4;
        int rowIndexCounter;
        /// <summary>
        /// Rounded densities of rows 0 to 2, then the average at index 3, matching the four input
        /// fields.
        /// </summary>
        public List<double> densitiyValues = new List<double>();
        public double DinsetySum;
        public double DinsetyAVG;
        /// <summary>
        /// Dimensions written so far across all rows; 9 means all three cubes are measured.
        /// </summary>
        int cellCounter;
        /// <summary>
        /// Correct answers given so far; 3 covers every density and 4 adds the average.
        /// </summary>
        int checkCounter;
        int volRowCounter = 0;
        public WeightCalculator weightCalculator;
        public Ruler ruler;
        public GameObject table, tableButton;
        public Button[] buttonsResetInterActable;
        public GameObject gameObjectTodestroy;
        private Validate.ValidateInputField v1;
        private Validate.ValidateInputField v2;
        private Validate.ValidateInputField v3;
        private Validate.ValidateInputField v4;
        bool once;
        int rowIndexCounterMass;

        /// <summary>
        /// gameObjectTodestroy is destroyed on the first enable only.
        /// </summary>
        void OnEnable()
        {
            if (!once)
            {
                Destroy(gameObjectTodestroy);
            }
            once = true;
        }
        void Awake()
        {
            if (!instance)
                instance = this;
            density = new double[3];
            v1 = InputField1.GetComponent<Validate.ValidateInputField>();
            v2 = InputField2.GetComponent<Validate.ValidateInputField>();
            v3 = InputField3.GetComponent<Validate.ValidateInputField>();
            v4 = InputField4.GetComponent<Validate.ValidateInputField>();
            // Each field reports to CheckValue with a fixed index, so field 4 is checked against
            // the average at densitiyValues[3].
            v1.done.AddListener(() => CheckValue(InputField1, InputField1.text, 0));
            v2.done.AddListener(() => CheckValue(InputField2, InputField2.text, 1));
            v3.done.AddListener(() => CheckValue(InputField3, InputField3.text, 2));
            v4.done.AddListener(() => CheckValue(InputField4, InputField4.text, 3));
        }
        /// <summary>
        /// Clears counters, table text and input fields so a new wood sample starts again from row
        /// 0; it also resets the ruler counter and the scale.
        /// </summary>
        public void Reset()
        {

            ruler.counter = 0;
            weightCalculator.Reset();
            densityCellsCounter = 0;
            rowIndexCounter = 0;
            colIndex = 1;
            VolumeCalculation = 1;
            DensityCaluculation = 1;
            DinsetySum = 0;
            DinsetyAVG = 0;
            cellCounter = 0;
            checkCounter = 0;
            volRowCounter = 0;
            rowIndexCounterMass = 0;
            densitiyValues.Clear();
            density = new double[3];
            for (int i = 0; i < rowTextREf.Length; i++)
            {
                for (int j = 0; j < rowTextREf[i].col.Length; j++)
                {
                    rowTextREf[i].col[j].text = string.Empty;
                }
            }
            InputField1.enabled = false;
            InputField2.enabled = false;
            InputField3.enabled = false;
            InputField4.enabled = false;
            InputField1.readOnly = false;
            InputField2.readOnly = false;
            InputField3.readOnly = false;
            InputField4.readOnly = false;
            InputField1.GetComponent<Image>().color = Color.white;
            InputField2.GetComponent<Image>().color = Color.white;
            InputField3.GetComponent<Image>().color = Color.white;
            InputField4.GetComponent<Image>().color = Color.white;
            InputField1.text = string.Empty;
            InputField2.text = string.Empty;
            InputField3.text = string.Empty;
            InputField4.text = string.Empty;
        }

        public void CheckValue(InputField inputField, string value)
        {
            // Without an index, the check reuses densityCellsCounter from the previous call.
            CheckValue(inputField, value, -1);
        }
        public void CheckValue(InputField inputField, string value, int index)
        {
            // Empty or non-numeric input is ignored without any message.
            if (value == string.Empty)
            {
                return;
            }
            double d;
            bool isDouble = double.TryParse(value, out d);
            if (!isDouble)
            {
                return;
            }
            string text = d.ToString("f2");
            if (index != -1)
            {
                densityCellsCounter = index;
            }
            // Both sides are formatted with two decimals, so "0.5" and "0.50" both match a stored
            // 0.5; the list must already hold this index.
            if (text.Equals(densitiyValues[densityCellsCounter].ToString("f2")))
            {
                checkCounter++;
                inputField.enabled = false;
                // Field 4 opens only after three matches, so the third match means every density
                // is correct and the fourth means the average is too.
                if (checkCounter == 4)
                {
                    StartCoroutine(NextStep(1));
                }
                else if (checkCounter == 3)
                {

                    StartCoroutine(NextStep(2));
                }
            }
            else
            {
                Template.MessageRobot.instance.ShowTextMessageWith("ValidationErrorMessage", false, 3f);
            }

        }
        /// <summary>
        /// Two seconds after a milestone, num 2 completes MeasureDensity and readies field 4 with
        /// the average as its answer, while num 1 completes MeasureDensityAVG. Both hide the table
        /// and make the reset buttons usable again.
        /// </summary>
        IEnumerator NextStep(int num)
        {
            yield return new WaitForSeconds(2f);
            if (num == 1)
            {
                StepsOrderManager.instance.SetStepCompleted(EventStepType.MeasureDensityAVG);
            }
            else if (num == 2)
            {
                StepsOrderManager.instance.SetStepCompleted(EventStepType.MeasureDensity);
                Template.MessageRobot.instance.ShowTextMessageWith("AverageHelpMessage", false, 3f);
                InputField4.enabled = true;
                v4.tryNum = 0;
                v4.isDone = false;
                v4.doneEvent = false;
                v4.correctNumber = (float)densitiyValues[3];
            }
            table.SetActive(false);
            tableButton.SetActive(true);
            foreach (var item in buttonsResetInterActable)
            {
                item.interactable = true;
            }
        }
        /// <summary>
        /// Called once per dimension, in the order height, width, length for each cube. The third
        /// value closes the row: a mass of "6.00" with 2, 2 and 3 gives volume 12 and density 0.5,
        /// stored as 0.50. The next call sees colIndex 4 and moves on to the next row. The row's
        /// mass must already be written, since it is parsed back from column 0.
        /// </summary>
        public void FillDim(double value)
        {

            if (colIndex == 3)
            {
                VolumeCalculation *= value;

                FillVolume(VolumeCalculation);
                DensityCaluculation = double.Parse(rowTextREf[rowIndexCounter].col[0].text) / VolumeCalculation;
                density[rowIndexCounter] = DensityCaluculation;
                // Rounds away from zero at the midpoint, so 0.125 becomes 0.13.
                double d = System.Math.Round(DensityCaluculation, 2, System.MidpointRounding.AwayFromZero);
                densitiyValues.Add(d);
                DinsetySum += d;
            }
            if (colIndex > 3)
            {
                rowIndexCounter++;
                colIndex = 1;
                VolumeCalculation = 1;
            }
            // cellCounter 8 is the ninth value, the last cube's length, whose density was added
            // just above, so all three answers exist at this point.
            if (cellCounter == 8)
            {
                InputField1.enabled = true;
                InputField2.enabled = true;
                InputField3.enabled = true;
                v1.tryNum = 0;
                v2.tryNum = 0;
                v3.tryNum = 0;
                v1.isDone = false;
                v2.isDone = false;
                v3.isDone = false;
                v1.doneEvent = false;
                v2.doneEvent = false;
                v3.doneEvent = false;
                v1.correctNumber = (float)densitiyValues[0];
                v2.correctNumber = (float)densitiyValues[1];
                v3.correctNumber = (float)densitiyValues[2];
                // The average is taken over the rounded densities.
                DinsetyAVG = DinsetySum / 3;
                densitiyValues.Add(DinsetyAVG);
                if (densityCellsCounter == 2)
                {
                    CheckValue(InputField4, DinsetyAVG.ToString());
                    StepsOrderManager.instance.SetStepCompleted(EventStepType.MeasureDensityAVG);

                }
            }
            VolumeCalculation *= value;
            // The value lands in column colIndex of the current row, then both counters advance.
            rowTextREf[rowIndexCounter].col[colIndex].text = value.ToString("0.00");
            colIndex++;
            cellCounter++;
        }
        public void CheckGo()
        {
            if (cellCounter == 9)
            {

                StepsOrderManager.instance.SetStepCompleted(EventStepType.MeasureDimensions);
                Template.MessageRobot.instance.ShowTextMessageWith("TwoDigitsMessage", false, 4f);
            }
        }
        /// <summary>
        /// Writes the mass into column 0 of the next mass row, one row per weighed cube.
        /// </summary>
        public void FillMassValues(float value)
        {
            rowTextREf[rowIndexCounterMass].col[0].text = value.ToString("0.00");
            rowIndexCounterMass++;
        }
        /// <summary>
        /// Writes the volume into column 4 of the next row; FillDim calls it once per row.
        /// </summary>
        public void FillVolume(double value)
        {
            rowTextREf[volRowCounter].col[4].text = value.ToString("0.00");
            volRowCounter++;
        }
        public void FillDensity(float value)
        {
            rowTextREf[volRowCounter].col[5].text = value.ToString("0.00");
            volRowCounter++;
        }
    }
}
