/*
 * Manages the free-fall tables for the cork and metal balls through a singleton instance.
 * FillTable takes each drop's BallPhysics, selects that ball's table and rejects a different ball,
 * an out-of-step drop or a repeated value. Accepted drops write height and time into the next row,
 * store the expected 2h and Δt² answers, unlock that row's input fields and keep a (Δt², 2h)
 * point. Typed answers are checked by InputFiledChecker, calculator values by CanSaveToTable, and
 * CheckValue completes the Calculate step before switching tables. Slopes between answer pairs are
 * then matched by AddSlope.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using Template;

namespace FreeFall
{
    [System.Serializable]
    public class Table
    {
        public TextMeshProUGUI[] columns;
    }
    [System.Serializable]
    public class Row
    {
        public InputField deltaTimeSquare;
        public InputField heightX2;
        public float deltaTimeSquareAnswer;
        public float hegithx2Answer;

        public InputField deltaTimeSquareEn;
        public InputField heightX2En;
        public float deltaTimeSquareAnswerEn;
        public float hegithx2AnswerEn;
    }
    /// <summary>
    /// Holds one row's expected pair: the first constructor argument is 2h and the second is Δt².
    /// </summary>
    class answer
    {
        public float heightx2;
        public float deltaTimeSquare;

        public answer(float x, float y)
        {
            heightx2 = x;
            deltaTimeSquare = y;
        }
    }
    public class LanguageTable
    {

    }
    public class TableManger : MonoBehaviour
    {
        /// <summary>
        /// Awake assigns this only when it is empty, so a second manager leaves the first one as
        /// the instance.
        /// </summary>
        public static TableManger instance;
        [SerializeField] private Table[] metalTable, corkTable;
        [SerializeField] private Row[] corkInputFields, metalInputFields;
        [SerializeField] private Row[] currentInputFields;
        [HeaderAttribute("UI Panel")]
        [SerializeField] private GameObject[] tablesPanels;

        private int tableInex = 0;
        public Table[] currentTable;
        /// <summary>
        /// Graph points with x = Δt² and y = 2h, passed to GraphManager with graphIndex.
        /// </summary>
        private List<Vector2> tabelValues = new List<Vector2>();
        private List<answer> answers = new List<answer>();
        private List<float> slopes = new List<float>();

        /// <summary>
        /// The active ball table, 0 for cork and 1 for metal, set by SwitchTable and
        /// ActiviateTablePanel.
        /// </summary>
        private int tableIndex = 0;
        /// <summary>
        /// The next row FillTable writes; it goes back to 0 once the table is full.
        /// </summary>
        private int indexCounter = 0;
        /// <summary>
        /// answersIndex is the row being checked against calculator values, and coulmIndex counts
        /// the values accepted in that row.
        /// </summary>
        private int answersIndex = 0;
        private int graphIndex = 0;
        private int slopeIndex = 0;
        private int slopeIndexCounter = 0;
        private int rowIndex = 0;
        private int coulmIndex = 0;
        private int slopeListIndex = 0;
        /// <summary>
        /// AddSlope first searches only slopes[0 .. Count/divider - 1]; after the first match the
        /// divider becomes 1.
        /// </summary>
        private int slopeIndexDivider = 2;
        /// <summary>
        /// The column that AddCalculationFromCalculator writes: 2 for Δt² and 3 for 2h.
        /// </summary>
        private int index = 2;
        public bool correctStep = true;
        public bool accepetedInTable = true;
        private string currentBall = "";

        private bool booltypePicked = false;
        private bool corkTableIsFinished = false;
        private bool once = false;
        public int cheatIndex = 0;
        private int currentActiveIndex = 0;

        /// <summary>
        /// One counter shared by all input fields; it is reset when any field is accepted.
        /// </summary>
        public int numberOfTries;



        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
        void Start()
        {
            currentTable = new Table[corkTable.Length];

            foreach (var item in metalInputFields)
            {
                // The delegate reads the answer when editing ends, so it compares against values
                // FillTable wrote later. G7 keeps at most 7 significant digits, so 0.3969 becomes
                // "0.3969".
                item.deltaTimeSquare.onEndEdit.AddListener(delegate (string a) { InputFiledChecker(item.deltaTimeSquare, item.deltaTimeSquareAnswer.ToString("G7")); });
                item.heightX2.onEndEdit.AddListener(delegate (string a) { InputFiledChecker(item.heightX2, item.hegithx2Answer.ToString("G7")); });
            }
            foreach (var item in corkInputFields)
            {
                item.deltaTimeSquare.onEndEdit.AddListener(delegate (string a) { InputFiledChecker(item.deltaTimeSquare, item.deltaTimeSquareAnswer.ToString("G7")); });
                item.heightX2.onEndEdit.AddListener(delegate (string a) { InputFiledChecker(item.heightX2, item.hegithx2Answer.ToString("G7")); });

            }
        }
        public void FillTable(BallPhysics ballPhysics, string name)
        {
            SwitchTable(name);
            // The first call records the ball name; after that the following branch always runs,
            // and another name is rejected until TableIsFilled_SkipToNext clears once. SwitchTable
            // has already run by then, so a rejected ball still switches the active table and
            // panel.
            if (!once)
            {
                currentBall = name;
                once = true;
            }
            if (once)
            {
                if (!currentBall.Equals(name))
                {
                    accepetedInTable = false;
                    ExperimentManager.instance.ResetBall();
                    return;
                }
                else
                {
                    accepetedInTable = true;
                }

            }

            // if user didnt throw ball
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.FillTable) == false
            && string.IsNullOrEmpty(currentTable[0].columns[0].text) == false)
            {
                ExperimentManager.instance.ResetBall();
                correctStep = false;
                return;
            }

            //if height is same we reset the ball and show message
            //else we add the value to the table if its not the same previous value
            if (CheckIfValueExisted(ballPhysics))
            {
                correctStep = false;
                ExperimentManager.instance.WrongHeight();
                ExperimentManager.instance.ResetBall();
                return;
            }
            else
            {
                // fill
                int j = 0;
                // Columns 0 and 1 hold the measured height and time; columns 2 and 3 are filled
                // later from the calculator.
                currentTable[indexCounter].columns[j++].text = ballPhysics.GetHeight().ToString();
                currentTable[indexCounter].columns[j++].text = ballPhysics.GetDeltaTime().ToString();

                answers.Add(new answer(ballPhysics.GetHeightMultiplyBy2(), ballPhysics.GetDeltaTimeSquare()));

                //correct values
                currentInputFields[indexCounter].hegithx2Answer = ballPhysics.GetHeightMultiplyBy2();
                currentInputFields[indexCounter].deltaTimeSquareAnswer = ballPhysics.GetDeltaTimeSquare();

                //current 
                currentInputFields[indexCounter].heightX2.interactable = true;
                currentInputFields[indexCounter].deltaTimeSquare.interactable = true;



                tabelValues.Add(new Vector2(ballPhysics.GetDeltaTimeSquare(), ballPhysics.GetHeightMultiplyBy2()));

                indexCounter++;

                // The table counts as full once indexCounter reaches metalTable.Length rows.
                if (CheckIfTableFilled())
                {
                    StepsOrderManager.instance.CompleteTheStep(EventStepType.FillTable);
                    indexCounter = 0;
                }


                ExperimentManager.instance.DestroyBall();
                correctStep = true;
            }

        }
        public bool CanSaveToTable(float value)
        {
            if (answersIndex > answers.Count - 1)
            {
                Debug.LogError("OutSide the tables row");
                return false;
            }

            // 2h is tested first, so a value equal to both answers goes to column 3. With heightx2
            // 1.0 and Δt² 0.2, entering 1.0 writes column 3.
            if (Mathf.Approximately(answers[answersIndex].heightx2, value))
            {
                coulmIndex++;

                index = 3;

                AddCalculationFromCalculator(value);
                return true;
            }

            if (Mathf.Approximately(answers[answersIndex].deltaTimeSquare, value))
            {
                coulmIndex++;

                index = 2;

                AddCalculationFromCalculator(value);
                return true;
            }

            return false;
        }
        private void AddCalculationFromCalculator(float value)
        {
            if (rowIndex < currentTable.Length)
            {
                currentTable[rowIndex].columns[index].text = value.ToString();
            }


            // Each accepted value counts, and the row advances after two.
            if (coulmIndex >= 2)
            {
                rowIndex++;
                answersIndex++;
                coulmIndex = 0;
            }

            // After the last row is checked, the slopes are computed before answers is cleared,
            // because CalcaluteSlope reads answers.
            if (answersIndex == answers.Count)
            {
                tablesPanels[tableInex].SetActive(false);
                StepsOrderManager.instance.CompleteTheStep(EventStepType.Calculate);
                GraphManager.instance.SetValues(tabelValues, graphIndex);
                CalcaluteSlope();
                answers.Clear();
                tabelValues.Clear();
                answersIndex = 0;
                rowIndex = 0;
                coulmIndex = 0;
            }
        }
        public void SwitchTable(string name)
        {
            switch (name)
            {
                case "Metal":
                    currentTable = metalTable;
                    currentInputFields = metalInputFields;
                    graphIndex = 1;
                    tableIndex = 1;

                    break;
                case "Cork":
                    currentTable = corkTable;
                    currentInputFields = corkInputFields;
                    graphIndex = 0;
                    tableIndex = 0;
                    break;
            }
            currentActiveIndex = tableIndex;
            ActiviateTablePanel_BasedOnBallsType(name);
        }
        bool CheckIfValueExisted(BallPhysics ballPhysics)
        {
            for (int i = 0; i < currentTable.Length; i++)
            {
                for (int d = 0; d < currentTable[i].columns.Length; d++)
                {
                    // Compares string forms against every cell, so a match in any column,
                    // calculated ones included, counts as already existing.
                    if (currentTable[i].columns[d].text == ballPhysics.GetDeltaTime().ToString() || currentTable[i].columns[d].text == ballPhysics.GetHeight().ToString())
                    {
                        Debug.Log("currentTable[i].columns[d].text : " + currentTable[i].columns[d].text);
                        return true;
                    }
                }
            }
            return false;
        }

        bool CheckIfTableFilled()
        {
            if (metalTable.Length > indexCounter)
                return false;
            return true;
        }

        public int currentActiveTable()
        {
            return tableIndex;
        }

        void CalcaluteSlope()
        {
            // Needs at least three answers. The first slope spans the first to the last answer,
            // then each adjacent pair adds one, so 3 answers give 3 slopes.
            if (answers.Count < 3)
                return;

            slopes.Add(Slope(answers[0].heightx2, answers[answers.Count - 1].heightx2, answers[0].deltaTimeSquare, answers[answers.Count - 1].deltaTimeSquare));
            for (int i = 0; i < answers.Count - 1; i++)
            {
                slopes.Add(Slope(answers[i].heightx2, answers[i + 1].heightx2, answers[i].deltaTimeSquare, answers[i + 1].deltaTimeSquare));
            }
        }
        float Slope(float y1, float y2, float x1, float x2)
        {
            // With y going 1.0 to 2.0 and x going 0.2 to 0.4, the slope is 1.0 / 0.2 = 5. Equal x
            // values divide by zero, giving Infinity, or NaN when y is also equal.
            return Mathf.Abs(y2 - y1) / Mathf.Abs(x2 - x1);
        }
        public void CheckValue()
        {

            Debug.Log("DDD1");

            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.Calculate) == false)
            {
                Debug.Log("DDD2");
                return;
            }

                
            switch (tableIndex)
            {
                case 0:
                    TableIsFilled_SkipToNext(corkInputFields);
                    break;
                case 1:
                    TableIsFilled_SkipToNext(metalInputFields);
                    break;
            }
        }
        public void InputFiledChecker(InputField inputField, string value)
        {
            if (inputField.text.Trim().Length == 0)
                return;
            // After two wrong tries, the next non-empty edit writes the correct value, which then
            // passes the comparison below and locks the field.
            if (numberOfTries >= 2)
            {
                inputField.text = value;
                inputField.readOnly = true;
                numberOfTries = 0;
                inputField.image.color = Color.green;
            }

            if (inputField.text.Equals(value) == false)
            {
                numberOfTries++;
                MessageRobot.instance.ShowTextMessageWith("wrongValue", false, 2);
                inputField.image.color = Color.red;

                //Add number of times inputField is wrong
                inputField.GetComponent<InputFielsResetWhenPointerExit>().nOfTries = numberOfTries;
                return;
            }
            inputField.readOnly = true;
            numberOfTries = 0;
            inputField.image.color = Color.green;
        }
        void TableIsFilled_SkipToNext(Row[] r)
        {
            int j = 0;
            foreach (var item in r)
            {

                // A row can add up to two, one per field set, each compared as G7 strings.
                if (item.hegithx2Answer.ToString("G7").Equals(item.heightX2.text) && item.deltaTimeSquareAnswer.ToString("G7").Equals(item.deltaTimeSquare.text))
                {
                    j++;
                }
                if (item.hegithx2AnswerEn.ToString("G7").Equals(item.heightX2En.text) && item.deltaTimeSquareAnswerEn.ToString("G7").Equals(item.deltaTimeSquareEn.text))
                {
                    j++;
                }
            }
            // The step completes only when the total is exactly 3 across all rows.
            if (j == 3)
            {
                StepsOrderManager.instance.CompleteTheStep(EventStepType.Calculate);
                GraphManager.instance.SetValues(tabelValues, graphIndex);
                tabelValues.Clear();
                // Clearing once lets the next FillTable record a new current ball.
                once = false;
                SwitchTable();
            }
        }


        public bool AddSlope(float value)
        {
            bool returnBool = false;

            // slopeIndexCounter is kept between calls, so an unmatched search leaves it at the end
            // of the range.
            while (slopeIndexCounter < slopes.Count / slopeIndexDivider)
            {
                if (Mathf.Approximately(slopes[slopeIndexCounter], value))
                {
                    returnBool = true;
                    break;
                }
                slopeIndexCounter++;
            }

            if (returnBool)
            {
                slopeIndex++;
                // After a match, searching restarts at index 2 over the whole list. Two matches
                // complete CalculateTheSlope and reset slopeIndex.
                slopeIndexCounter = 2;//skip the first one
                slopeIndexDivider = 1;
                cheatIndex = 2;
                if (slopeIndex == 2)
                {
                    slopeIndex = 0;
                    StepsOrderManager.instance.CompleteTheStep(EventStepType.CalculateTheSlope);
                }
            }
            return returnBool;
        }
        public void SwitchBetweenTables()
        {
            ActiviateTablePanel(tableInex);
        }
        public void ActiviateTablePanel_BasedOnBallsType(string name)
        {
            if (name.Equals("Cork"))
            {
                ActiviateTablePanel(0);
            }
            else if (name.Equals("Metal"))
            {
                ActiviateTablePanel(1);
            }
        }
        /// <summary>
        /// Index 0 shows panel 0 and hides panel 1; any other index is treated as 1.
        /// </summary>
        private void ActiviateTablePanel(int index)
        {
            if (index == 0)
            {
                tablesPanels[1].SetActive(false);
                tableIndex = index;
            }
            else
            {
                tableIndex = 1;
                tablesPanels[0].SetActive(false);
            }
            tablesPanels[tableIndex].SetActive(true);
        }
        public void AddSlope()
        {
            // Sorts slopes in descending order, the same list AddSlope(float) searches, then
            // submits slopes[cheatIndex]: index 0 at first, then 2 after a match.
            slopes = slopes.OrderBy((item) => item).Reverse().ToList();

            AddSlope(slopes[cheatIndex]);
        }
        /// <summary>
        /// Shows the panel of whichever table is not active.
        /// </summary>
        private void SwitchTable()
        {
            if (tableIndex == 0)
            {
                ActiviateTablePanel(1);
            }
            else
            {
                ActiviateTablePanel(0);
            }
        }
    }
}
