/*
 * Tests the liquid-density calculator by clicking its keys through Host.Click and reading the
 * digit display. The constructor builds one Button per caption, each with a child Text label
 * showing that caption and a CalcButton beside it, and keeps the buttons in a dictionary keyed by
 * caption. Press clicks captions in order and returns the display, so each assertion traces a key
 * sequence to the text shown after its last key.
 */
using LiquidDensity;
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class CalculatorTests : SceneTest
    {
        CalclauteManager calculator;
        readonly System.Collections.Generic.Dictionary<char, Button> keys = new System.Collections.Generic.Dictionary<char, Button>();

        // The calculator panel: its display, its operator label and one button per key, each labelled with its caption.
        public CalculatorTests()
        {
            calculator = Make<CalclauteManager>("Calculator");
            calculator.digitLabel = Make<Text>("Digits");
            calculator.operatorLabel = Make<Text>("Operator");
            calculator.buttonCliked = new UnityEvent();
            calculator.calculate = new UnityEvent();
            calculator.gameObject.SetActive(true);
            foreach (char caption in "0123456789.+-x÷^=c")
            {
                Button button = Make<Button>("Key " + caption, calculator.transform);
                Make<Text>("Label", button.transform).text = caption.ToString();
                button.gameObject.AddComponent<CalcButton>();
                button.gameObject.SetActive(true);
                keys[caption] = button;
            }
            // One frame lets the calculator and its buttons start before any key is pressed, and
            // by then the display already reads "0".
            Host.Frame();
        }

        string Press(string captions)
        {
            foreach (char caption in captions) Host.Click(keys[caption]);
            return calculator.digitLabel.text;
        }

        [Fact]
        public void KeysTypeANumberAndEqualsShowsTheResult()
        {
            Assert.Equal("0", calculator.digitLabel.text);
            Assert.Equal("12", Press("12"));
            Assert.Equal("12", Press("+"));
            Assert.Equal("+", calculator.operatorLabel.text);
            Assert.Equal("3", Press("3"));
            Assert.Equal("15", Press("="));
            // The keys x2= multiply the previous result, 15, by 2 to give 30, so a result serves
            // as the first operand of the next sum.
            Assert.Equal("30", Press("x2="));
            Assert.Equal("0", Press("c"));
            Assert.Equal("", calculator.operatorLabel.text);
        }

        [Fact]
        public void DivisionByZeroShowsErrorAndTheNextKeyStartsAfresh()
        {
            Assert.Equal("2.5", Press("5÷2="));
            // Dividing 8 by 0 shows ERROR, and the next key, 7, replaces it rather than being
            // appended.
            Assert.Equal("ERROR", Press("8÷0="));
            Assert.Equal("7", Press("7"));
            Assert.Equal("0.5", Press("c.5"));                        // a leading point gets its zero
            Assert.Equal("8", Press("c2^3="));
            Assert.Equal("-1", Press("c4-5="));
            Assert.Equal("123456789012345", Press("c1234567890123456"));  // the display holds 15 characters
            Assert.Equal("1.5", Press("c1..5="));                     // a second point is refused
            Assert.Empty(Host.Exceptions);
        }
    }
}
