/*
 * Connects a keypad button to the calculator: a click sends the first character of the child
 * label's text to buttonTapped, so each label must begin with its key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Wood
{
    public class CalculatorButton : MonoBehaviour
    {
        public Text label;
        Button button;
        private void Awake()
        {
            button = GetComponent<Button>();
            label = transform.GetChild(0).GetComponent<Text>();
        }

        private void Start()
        {
            button.onClick.AddListener(onTapped);
        }

        public void onTapped()
        {
            CalclauterManager.instance.buttonTapped(label.text[0]);
        }
    }
}
