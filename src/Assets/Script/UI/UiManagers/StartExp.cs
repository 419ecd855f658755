/*
 * Makes the Button on the same GameObject a start control: a click plays instruction 0 and hides
 * this object. A Button is required on this object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class StartExp : MonoBehaviour
    {
        private Button button;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        private void Start()
        {
            button.onClick.AddListener(ClickButton);
        }

        private void ClickButton()
        {

            ListInstructionsManager.instance.PalyInstruction(0);

            gameObject.SetActive(false);
        }
    }
}
