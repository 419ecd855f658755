/*
 * Runs the calculator behind the on-screen keypad, with +, -, x, ^ and ÷. CalculatorButton sends
 * each key's first character to buttonTapped, and GetValue loads a number picked from elsewhere.
 * Digits build up as text in digitLabel. An operator key parses that text into currentVal, applies
 * the pending storedOperator to storedVal, and stores the new operator, so expressions are
 * evaluated left to right with no precedence. Results are shown with two decimals in the invariant
 * culture.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using System.Globalization;

namespace Wood
{
    public class CalclauterManager : MonoBehaviour
    {
        public static CalclauterManager instance;

        public GameObject howToUseTheCalcautorText;

        public VerticalLayoutGroup buttonGroup;
        public HorizontalLayoutGroup bottomRow;
        public RectTransform canvasRect;

        public Text digitLabel;
        public Text operatorLabel;

        /// <summary>
        /// Set by division by zero; the next key of any kind clears the whole calculator first.
        /// </summary>
        bool errorDisplayed;
        /// <summary>
        /// True while digitLabel holds a number being typed, so the next digit appends instead of
        /// starting a new entry.
        /// </summary>
        bool displayValid;

        /// <summary>
        /// Set after ± or O so that a following operator key is accepted even though no new digits
        /// were typed.
        /// </summary>
        bool specialAction;

        float currentVal;
        float storedVal;
        float result;

        char storedOperator;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Start()
        {
            // The 'c' key runs clearCalc, which sets the labels and all state to their starting
            // values.
            buttonTapped('c');
        }

        void clearCalc()
        {
            digitLabel.text = "0";
            operatorLabel.text = "";

            specialAction = displayValid = errorDisplayed = false;

            currentVal = 0;
            result = 0;
            storedVal = 0;

            storedOperator = ' ';
        }

        void updateDigitLabel()
        {
            // Skipping the update keeps ERROR on screen until the next key clears it.
            if (errorDisplayed== false)
            {
                digitLabel.text = currentVal.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }

        void calcResult(char activeOp)
        {
            switch (activeOp)
            {
                case '=':
                    // '=' has no pending left operand, so the result is just the current value.
                    result = currentVal;
                    break;
                case '+':
                    result = storedVal + currentVal;
                    break;
                case '-':
                    result = storedVal - currentVal;
                    break;
                case 'x':
                    result = storedVal * currentVal;
                    break;
                case '^':
                    result = Mathf.Pow(storedVal, currentVal);
                    break;
                case '÷':
                    if (currentVal != 0)
                    {
                        result = storedVal / currentVal;
                    }
                    else
                    {
                        // On division by zero, result keeps its previous value and is copied into
                        // currentVal below, but the label stays ERROR.
                        errorDisplayed = true;
                        digitLabel.text = "ERROR";
                    }
                    break;

                default:
                    Debug.Log("unknown: " + activeOp.ToString());
                    break;
            }
            currentVal = result;
            updateDigitLabel();
        }

        public void buttonTapped(char caption )
        {
            if (errorDisplayed)
            {
                clearCalc();
            }
            if (caption >= '0' && caption <= '9' || caption == '.')
            {
                // Appends only while the label is under 15 characters (a fresh entry is always
                // allowed), and rejects a second decimal point. For example, label "3.1" with key
                // '.' is ignored, while label "0" with key '7' gives "7".
                if ((digitLabel.text.Length < 15 || displayValid == false) && !(caption == '.' && displayValid && digitLabel.text.Contains(".")))
                {
                    if (displayValid == false)
                    {
                        // Starting a new entry with '.' yields "0.".
                        digitLabel.text = ((caption == '.') ? "0" : "");
                    }
                    else if (digitLabel.text == "0" && caption != '.')
                    {
                        digitLabel.text = "";
                    }
                    digitLabel.text += caption.ToString();
                    displayValid = true;
                }
            }
            else
            {
                if (caption == 'c')
                {
                    clearCalc();
                }
                else if (caption == '±')
                {
                    // ± negates the number currently shown, not the stored operand.
                    currentVal = -float.Parse(digitLabel.text, CultureInfo.InvariantCulture);
                    updateDigitLabel();
                    specialAction = true;
                }
                else if (caption == 'O')
                {
                    Debug.Log("1");
                    SaveValue(currentVal);
                    specialAction = true;
                }
                else if (displayValid || storedOperator == '=' || specialAction)
                {
                    currentVal = float.Parse(digitLabel.text, CultureInfo.InvariantCulture);
                    displayValid = false;
                    if (storedOperator != ' ')
                    {
                        calcResult(storedOperator);
                        storedOperator = ' ';
                    }

                    operatorLabel.text = caption.ToString();
                    storedOperator = caption;
                    storedVal = currentVal;
                    updateDigitLabel();
                    specialAction = false;
                }
            }
        }

        private void SaveValue(float value)
        {
        }

        private void SaveSlope(float value)
        {
        }

        private void SaveValueToTabel(float value)
        {
        }

        public void GetValue(float value)
        {
            // Loads a value as if it had been typed, so the next operator uses it. A following
            // digit appends to the formatted text, so "2.50" then '1' gives "2.501".
            currentVal = value;
            updateDigitLabel();
            displayValid = true;
        }

        public void HowToUseTheCalucator()
        {
            howToUseTheCalcautorText.SetActive(true);
        }
    }
}
