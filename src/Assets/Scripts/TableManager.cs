using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Refraction
{
    public class TableManager : MonoBehaviour
    {
        public static TableManager instance;

        public TableReference tableReference, tableReference_arabic, tableReference_ebglish;
        public int rowIndex, columnIndex;
        public bool tableIsFill;
        public bool canGoNext;
        public bool endSin, endN2;
        public Color correctAnswer, wrongAnswer;
        [Space]
        public TMP_InputField[] inputFieldO1;
        [Space]
        public TMP_InputField[] inputFieldO1En;
        [Space]
        public TMP_InputField[] inputFieldO2;
        [Space]
        public TMP_InputField[] inputFieldO2En;

        int index;
        void Awake()
        {
            instance = this;
        }

        private void OnEnable()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                tableReference = tableReference_arabic;
            }
            else
            {
                tableReference = tableReference_ebglish;
            }
        }

        public void FillTable(string value)
        {
            if (columnIndex > tableReference.rows[rowIndex].col.Length - 1)
            {
                columnIndex = 0;
                rowIndex++;
            }
            if (rowIndex > tableReference.rows.Length - 1)
            {
                tableIsFill = true;
                return;
            }
            tableReference.rows[rowIndex].col[columnIndex].text = value;
            columnIndex++;
        }
        public void FillTable(int row, int column, string value)
        {
            tableReference.rows[row].column[column].text = value;
        }

        public void AlignTableBasedOnLanguage()
        {
            if (tableReference.sprites.Length != 0)
            {
                tableReference.backgroundImage.sprite = tableReference.sprites[SettingsManager.instance.LanguageIndex];
            }

            if (SettingsManager.instance.LanguageIndex > 0)
            {
                int length = tableReference.rowsPositionBasedOnLangauge.Length;
                int j = length - 1;
                for (int i = 0; i < length / 2; i++)
                {
                    tableReference.rowsPosition[i].transform.position = tableReference.rowsPositionBasedOnLangauge[j].transform.position;
                    j--;
                }
            }

        }
        public int GetEmptyFiledIndex()
        {
            return 0;
        }
        public void CheckFinishMeasuringAnglesColumn()
        {
            int lenght = 0;
            for (int j = 0; j < tableReference.rows.Length; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (!string.IsNullOrEmpty(tableReference.rows[j].column[i].text))
                    {
                        lenght += 1;
                    }
                }
            }

            if (lenght == 4 * 3)
            {
                canGoNext = true;
                GoNext();
            }
        }
        public void GoNext()
        {
            if (canGoNext)
            {
                StepsOrderManager.instance.SetStepCompleted(EventStepType.RepatTheProcess);
            }
            canGoNext = false;
        }

        public bool CheckIfCanSkipToNextPaper()
        {
            if (!string.IsNullOrEmpty(tableReference.rows[index].column[0].text) && !string.IsNullOrEmpty(tableReference.rows[index].column[1].text))
            {
                index++;
                return true;
            }
            return false;
        }

        public void EnableIputO1()
        {
            inputFieldO1[ExperimentManager.instance.paperIndex].interactable = true;
            inputFieldO1En[ExperimentManager.instance.paperIndex].interactable = true;
        }

        public void EnableIputO2()
        {
            inputFieldO2[ExperimentManager.instance.paperIndex].interactable = true;
            inputFieldO2En[ExperimentManager.instance.paperIndex].interactable = true;
        }

        public void EnableIputSin()
        {
            if (endSin)
            {
                return;
            }
            foreach (InputFieldValdation item in tableReference.tMP_InputValidators_sin)
            {
                item.GetComponent<TMP_InputField>().interactable = true;
            }
        }
        public void EnableIputN2()
        {
            if (endN2)
            {
                return;
            }
            foreach (InputFieldValdation item in tableReference.tMP_InputValidators_n2)
            {
                item.GetComponent<TMP_InputField>().interactable = true;
            }
        }
    }
}
