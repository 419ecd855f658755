/*
 * Runs a simple on-screen calculator: buttonTapped receives one character per key, builds the
 * typed number in digitLabel and, on an operator, applies the pending operator to the stored value
 * through calcResult. State lives in a few flags and values: displayValid marks a fresh entry,
 * storedOperator and storedVal hold the pending operation, and errorDisplayed forces a clear on
 * the next key. Events fire after each key and each calculation for outside listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Globalization;

namespace Template
{
    public class CalclauteManager : MonoBehaviour
    {
        #region CalclauteManager Instance
        public static CalclauteManager instance;
        #endregion


        #region Howtouseturnoffbutton
        public GameObject howToUseTheCalcautorText;
        #endregion

        #region Hide Components
        public VerticalLayoutGroup buttonGroup;
        public HorizontalLayoutGroup bottomRow;
        public RectTransform canvasRect;
        public Text digitLabel;
        public Text operatorLabel;
        #endregion

        #region Events
        [Space]
        public UnityEvent buttonCliked;
        public UnityEvent calculate;
        #endregion

        #region Values
        /// <summary>
        /// displayValid is true while digitLabel holds digits still being typed; specialAction lets
        /// the next operator act on the label even when no digits were typed.
        /// </summary>
        bool errorDisplayed = false;
        bool displayValid = false;
        bool specialAction = false;
        float currentVal = 0f;
        float storedVal = 0f;
        float result = 0f;
        char storedOperator;
        #endregion

        private void OnEnable()
        {
            // Whichever instance was enabled last becomes instance.
            instance = this;
        }

        private void Start ()
        {
            // Tapping 'c' resets every value and label and fires buttonCliked.
            buttonTapped ('c');
        }

        public void clearCalc ()
        {
            digitLabel.text = "0";
            operatorLabel.text = "";
            specialAction = displayValid = errorDisplayed = false;
            currentVal = result = storedVal = 0f;
            storedOperator = ' ';
        }

        void updateDigitLabel ()
        {
            if (!errorDisplayed){
                // Invariant culture keeps '.' as the decimal point, so float.Parse in buttonTapped
                // reads the label back the same way.
                digitLabel.text = currentVal.ToString(CultureInfo.InvariantCulture);
            }
            displayValid = false;
        }

        /// <summary>
        /// Maps keypad keys to the same captions the buttons send; Ampersand stands for power.
        /// </summary>
        void KeyBoardInput()
        {
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad0))
                buttonTapped('0');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad1))
                buttonTapped('1');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad2))
                buttonTapped('2');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad3))
                buttonTapped('3');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad4))
                buttonTapped('4');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad5))
                buttonTapped('5');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad6))
                buttonTapped('6');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad7))
                buttonTapped('7');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad8))
                buttonTapped('8');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad9))
                buttonTapped('9');
            if (UnityEngine.Input.GetKeyDown(KeyCode.KeypadPlus))
                buttonTapped('+');
            if (UnityEngine.Input.GetKeyDown(KeyCode.KeypadMinus))
                buttonTapped('-');
            if (UnityEngine.Input.GetKeyDown(KeyCode.KeypadMultiply))
                buttonTapped('x');
            if (UnityEngine.Input.GetKeyDown(KeyCode.KeypadDivide))
                buttonTapped('/');
            if (UnityEngine.Input.GetKeyDown(KeyCode.Ampersand))
                buttonTapped('^');
            if (UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter))
                buttonTapped('=');
            if (UnityEngine.Input.GetKeyDown(KeyCode.C))
                buttonTapped('c');
        }

        /// <summary>
        /// Applies the pending operator to storedVal and currentVal; '=' just passes currentVal
        /// through, so pressing '=' again keeps the value.
        /// </summary>
        void calcResult (char activeOp)
        {
            switch (activeOp) {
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
            case '÷':
                // Dividing by zero leaves result at its previous value and shows ERROR;
                // updateDigitLabel then leaves that text alone until the next key clears it.
                if(currentVal != 0)
                {
                    result = storedVal / currentVal;
                }
                else
                {
                    errorDisplayed = true;
                    digitLabel.text="ERROR";
                }
                break;
            default:
                Debug.Log("unknown: " + activeOp);
                break;
            }

            currentVal = result;
            updateDigitLabel();
            calculate.Invoke();
        }

        public void buttonTapped (char caption)
        {
            if (errorDisplayed)
                clearCalc ();

			if ((caption >= '0' && caption <= '9') || caption == '.') {
				// Digits are accepted while the label is under 15 characters or a new entry is
				// starting, and a second '.' in the same entry is ignored.
				if ((digitLabel.text.Length < 15 || !displayValid) && !(caption == '.' && displayValid && digitLabel.text.Contains("."))){
					if (!displayValid){
						// A new entry replaces the label, with a leading '.' becoming "0."; a lone
						// "0" is replaced by the next digit.
						digitLabel.text = (caption == '.')? "0" : "";
					} else if (digitLabel.text == "0" && caption != '.'){
						digitLabel.text = "";
					}

					digitLabel.text += caption;
					displayValid = true;
				}

			} else if (caption == 'c') {
				clearCalc ();

			} else if (caption == '±') {
				// Negates the number shown and marks it usable by the next operator.
				currentVal = -float.Parse(digitLabel.text, CultureInfo.InvariantCulture);
				updateDigitLabel ();
				specialAction = true;

			} else if (caption == 'O') {
				specialAction = true;

			} else if (displayValid || storedOperator == '=' || specialAction) {
				currentVal = float.Parse (digitLabel.text, CultureInfo.InvariantCulture);
				displayValid = false;

				if (storedOperator != ' '){
					calcResult (storedOperator);
					storedOperator = ' ';
				}

				operatorLabel.text = caption.ToString ();
				storedOperator = caption;
				storedVal = currentVal;
				updateDigitLabel ();
				specialAction = false;
			}
            buttonCliked.Invoke();
		}

        /// <summary>
        /// Loads an outside value as if it were typed, so the next operator uses it.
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
