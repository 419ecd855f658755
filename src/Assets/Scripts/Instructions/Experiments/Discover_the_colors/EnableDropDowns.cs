/*
 * Makes one group of dropdowns interactable, chosen by the current instruction step and the
 * language index from SettingsManager. Each group is unlocked at most once, guarded by its own
 * flag.
 */
using TMPro;
using Template;
using UnityEngine;
namespace Discover_the_colors
{
    public class EnableDropDowns : MonoBehaviour
    {
        public DropDownsLanguage[] dropDownsLanguage;
        public TMP_Dropdown[] lowBatteryDropdown;
        public TMP_Dropdown[] midBatteryDropdown;
        public TMP_Dropdown[] highBatteryDropdown;
        bool enableFirst;
        bool enableSeconed;
        bool enableThered;
        public void EnableInputs()
        {
            // Only steps 6, 9 and 12 do anything; any other step leaves every dropdown as it is.
            // Example: at step 9 with language index 1, the mid group of dropDownsLanguage[1] is
            // unlocked.
            int step = ListInstructionsManager.instance.currentIndex;


            switch (step)
            {
                case 6:
                    
                    if (enableFirst == false)
                    {
                        // The flag is set after the loop, so later calls on step 6 skip this even
                        // if the language index has since changed.
                        foreach (TMP_Dropdown i in dropDownsLanguage[SettingsManager.instance.LanguageIndex].lowBatteryDropdown)
                            i.interactable = true;
                        enableFirst = true;
                    }
                    break;

                case 9:
                    
                    if (enableSeconed == false)
                    {
                        foreach (TMP_Dropdown i in dropDownsLanguage[SettingsManager.instance.LanguageIndex].midBatteryDropdown)
                            i.interactable = true;
                        enableSeconed = true;
                    } 
                    break;

                case 12:
                
                    if (enableThered == false)
                    {
                        foreach (TMP_Dropdown i in dropDownsLanguage[SettingsManager.instance.LanguageIndex].highBatteryDropdown)
                            i.interactable = true;
                        enableThered = true;
                    } 
                    break;
            }


        }
    }
}
