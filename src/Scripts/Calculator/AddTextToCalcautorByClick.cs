/*
 * Button handler that parses the number in the parent Text and passes it to
 * CalclauterManager.instance.GetValue. An empty label is ignored. Non-numeric text makes
 * float.Parse throw.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Wood
{
    public class AddTextToCalcautorByClick : MonoBehaviour
    {
        Text text;
        private void Start()
        {
            text = transform.parent.GetComponent<Text>();
            GetComponent<Button>().onClick.AddListener(AddTextToCal);
        }

        void AddTextToCal()
        {
            if (text.text != string.Empty)
            {
                float hh = float.Parse(text.text.ToString());
                CalclauterManager.instance.GetValue(hh);
            }
        }
    }
}
