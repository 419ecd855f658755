/*
 * Makes every button in infoButtons interactable when EnabledWhenDone is called.
 */
using UnityEngine;
using UnityEngine.UI;
namespace YeastGrowth_DORDEREN_16{
    public class Checker : MonoBehaviour
    {
        public Template.ListTools tools;

        public Button[] infoButtons;

        public void EnabledWhenDone()
        {
            foreach (Button button in infoButtons) 
                button.interactable = true;
        }
    }
}
