/*
 * Ties the third object element of the current language's UI panel to IsDone. Setting the property
 * shows or hides the element, and enabling this object while not done hides it.
 */
using UnityEngine;
using Template;

namespace RockRecognition245
{
    public class HandleSwitchInQues : MonoBehaviour
    {
        bool isDone;
        public bool IsDone { get => isDone; set 
            {
                isDone = value;
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.SetActive(value);
            } }

        private void OnEnable() {
            if(!isDone){
                UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.SetActive(false);
            }
        }
    }
}
