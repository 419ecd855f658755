/*
 * Groups the three stages' dropdowns for one language; EnableDropDowns picks a group by the
 * language index.
 */
using TMPro;
using UnityEngine;
namespace Discover_the_colors
{
    [System.Serializable]
    public class DropDownsLanguage
    {

        public TMP_Dropdown[] lowBatteryDropdown;
        public TMP_Dropdown[] midBatteryDropdown;
        public TMP_Dropdown[] highBatteryDropdown;
    }
}
