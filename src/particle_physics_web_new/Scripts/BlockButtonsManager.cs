/*
 * Exposes a static instance that sets the interactable state of every button in the
 * Inspector-assigned array at once, so other code can block or unblock them together.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class BlockButtonsManager : MonoBehaviour
    {
        public static BlockButtonsManager instance;
        public Button[] buttons;

        private void Awake()
        {
            instance = this;
        }


        public void Interactive(bool value)
        {
            foreach (var button in buttons)
            {
                button.interactable = value;

            }

        }
    }
}
