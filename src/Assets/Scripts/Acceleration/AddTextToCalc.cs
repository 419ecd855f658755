/*
 * Clicking the button parses the number in its first child's Text and passes it to the calculator
 * singleton, if one exists.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
namespace Acceleration
{
    public class AddTextToCalc : MonoBehaviour
    {
        Text text;
        private void Start()
        {
            text = transform.GetChild(0).GetComponent<Text>();
            GetComponent<Button>().onClick.AddListener(AddTextToCal);
        }

        void AddTextToCal()
        {
            try
            {
                // Text that is not a number makes float.Parse throw, and the catch below makes the
                // click do nothing.
                if (CalclauteManager.instance)
                    CalclauteManager.instance.GetValue(float.Parse((text.text).ToString()));
            }
            catch
            {

            }
        }
    }
}
