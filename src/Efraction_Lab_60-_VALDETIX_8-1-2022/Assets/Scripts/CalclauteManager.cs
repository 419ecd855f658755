/*
 * Runs a calculator display. Keys arrive as single characters in buttonTapped, which builds the
 * number in digitLabel and applies the pending operator when an operator key arrives. displayValid
 * marks digits still being typed; specialAction lets an operator follow ±, sine or the O key;
 * errorDisplayed forces a clear on the next key. GetValue loads a number from other code.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Template;
using System.Globalization;

namespace Refraction
{
    /// <summary>
    /// <class name="CalclauteManager">
    /// Handle Calclaute Logic and View
    /// </class>
    public class CalclauteManager : MonoBehaviour
    {
        public static CalclauteManager instance;
        public GameObject howToUseTheCalcautorText;

        [SerializeField] public VerticalLayoutGroup buttonGroup;
        [SerializeField] public HorizontalLayoutGroup bottomRow;
        [SerializeField] public RectTransform canvasRect;
        [SerializeField] public Text digitLabel;
        [SerializeField] public Text operatorLabel;

        bool errorDisplayed = false, displayValid = false, specialAction = false;
        float currentVal, storedVal, result;
        /// <summary>
        /// A space means no pending operation.
        /// </summary>
        char storedOperator;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
        void Start()
        {
            bottomRow.childControlWidth = false;
            // Clearing here makes the display start at "0".
            buttonTapped('c');
        }
        void clearCalc()
        {
            digitLabel.text = "0";
            operatorLabel.text = "";
            specialAction = displayValid = errorDisplayed = false;
            currentVal = result = storedVal = 0f;
            storedOperator = ' ';
        }
        void updateDigitLabel()
        {
            if (!errorDisplayed)
                digitLabel.text = currentVal.ToString(CultureInfo.InvariantCulture);
            displayValid = false;
        }
        /// <summary>
        /// Binary cases combine storedVal with currentVal; stored 6, current 3 and '÷' give 2. 's'
        /// takes the sine of currentVal in degrees, so 30 gives about 0.5. Dividing by zero shows
        /// ERROR and leaves result at its previous value, which is then copied to currentVal.
        /// </summary>
        void calcResult(char activeOp)
        {
            switch (activeOp)
            {
                case '=':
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
                case 's':   //Sine
                    result = Mathf.Sin(currentVal * Mathf.PI / 180);
                    break;
                case '÷':
                    if (currentVal != 0)
                    {
                        result = storedVal / currentVal;
                    }
                    else
                    {
                        errorDisplayed = true;
                        digitLabel.text = "ERROR";
                    }
                    break;
                default:
                    Debug.Log("unknown: " + activeOp);
                    break;
            }
            currentVal = result;
            updateDigitLabel();
        }

        public void buttonTapped(char caption)
        {
            // Any key after an error resets everything first.
            if (errorDisplayed)
                clearCalc();

            if ((caption >= '0' && caption <= '9') || caption == '.')
            {
                // Appends while the text is under 15 characters or a new entry starts, and refuses
                // a second '.' in one entry. A leading '.' becomes "0.", and a lone "0" is
                // replaced by the next digit.
                if (((digitLabel.text.Length < 15) || !displayValid) && !(caption == '.' && displayValid && digitLabel.text.Contains(".")))
                {
                    if (!displayValid)
                        digitLabel.text = (caption == '.') ? "0" : "";
                    else if (digitLabel.text == "0" && caption != '.')
                        digitLabel.text = "";
                    digitLabel.text += caption;
                    displayValid = true;
                }
            }
            else
            {
                if (caption == 'c')
                {//clear button
                    clearCalc();
                }
                else if (caption == '±')
                {
                    // Invariant culture makes '.' the decimal separator whatever the system
                    // locale.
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
                else if (caption == 's')
                { //sin
                    currentVal = float.Parse(digitLabel.text, CultureInfo.InvariantCulture);
                    calcResult('s');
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

        void SaveValue(float value)
        {
        }
        void SaveSlope(float value)
        {

        }
        void SaveValueToTabel(float value)
        {
        }

        /// <summary>
        /// displayValid is set after updateDigitLabel, which clears it, so the next operator parses
        /// this value.
        /// </summary>
        public void GetValue(float value)
        {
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
