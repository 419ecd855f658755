/*
 * Sends the number shown in the parent's Text to CalclauteManager when this button is clicked;
 * empty text is ignored, and other text goes through float.Parse, so it must be a number in the
 * current culture.
 */
using UnityEngine;
using UnityEngine.UI;

namespace How_do_I_determine_the_density_of_some_objects
{
    public class AddTextToCalcautorByClick : MonoBehaviour
    {
        Text text;

        void Start()
        {
            text = transform.parent.GetComponent<Text>();

            GetComponent<Button>().onClick.AddListener(AddTextToCal);
        }

        void AddTextToCal()
        {
            if (text.text != string.Empty)
            {
                float f = float.Parse(text.text.ToString());
                if (Template.CalclauteManager.instance)
                {
                    Template.CalclauteManager.instance.GetValue(f);
                }
            }
        }
    }

}
