/*
 * Turns a UI button click into a calculator key: the first character of the first child's Text
 * goes to CalclauteManager.buttonTapped, so each label must begin with a key it handles, such as
 * 'c', 's' or '÷'.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Refraction
{
    public class CalculatorButton : MonoBehaviour
    {
        Text label;
        Button button;
        void Awake()
        {
            button = GetComponent<Button>();
            label = transform.GetChild(0).GetComponent<Text>();
        }

        // Start is called before the first frame update
        void Start()
        {
            button.onClick.AddListener(onTapped);
        }

        public void onTapped()
        {
            CalclauteManager.instance.buttonTapped(label.text[0]);
        }
    }
}
