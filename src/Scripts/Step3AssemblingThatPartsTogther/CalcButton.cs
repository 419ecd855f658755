/*
 * Forwards taps on a calculator key to the shared calculator manager, passing the first character
 * of the key's label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LiquidDensity
{
    public class CalcButton : MonoBehaviour
    {
        public Text label;
        private Button button;

        void Awake()
        {
            button = GetComponent<Button>();
            // This replaces any label assigned in the Inspector, so the key's Text must be on
            // child 0.
            label = transform.GetChild(0).GetComponent<Text>();
        }
        // Use this for initialization
        void Start()
        {
            button.onClick.AddListener(onTapped);
        }


        public void onTapped()
        {
            // An empty label makes indexing the first character throw.
            Template.CalclauteManager.instance.buttonTapped(label.text[0]);
        }

    }
}
