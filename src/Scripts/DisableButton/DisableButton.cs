/*
 * Toggles the interactable flag of every button in generalButtons together, turning them all off
 * with Disable and back on with Enable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Buttons
{
    public class DisableButton : MonoBehaviour
    {
        public Button[] generalButtons;

        public void Disable()
        {
            foreach (Button button in generalButtons)
            {
                button.interactable = false;
            }
        }

        public void Enable()
        {
            foreach (Button button in generalButtons)
            {
                button.interactable = true;
            }
        }

    }
}
