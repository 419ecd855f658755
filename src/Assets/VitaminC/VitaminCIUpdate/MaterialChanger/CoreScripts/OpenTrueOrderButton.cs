/*
 * Fetches the Button on the same GameObject in Awake, then registers ActivePanelButtonClick as its
 * click listener in Start.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace VitaminCTesting1
{
    public class OpenTrueOrderButton : MonoBehaviour
    {
        Button button ;

        private void Awake() {
            button = GetComponent<Button>();
        }

        private void Start() {
            button.onClick.AddListener(ActivePanelButtonClick);
        }

        private void ActivePanelButtonClick()
        {

        }
    }
}
