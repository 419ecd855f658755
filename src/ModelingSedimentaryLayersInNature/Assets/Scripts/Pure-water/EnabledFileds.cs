/*
 * Unlocks the pair of dropdowns for the current instruction step. Step 4 enables entries 0 and 1,
 * step 6 entries 2 and 3, and step 8 entries 4 and 5. Other steps change nothing, and the array
 * needs six entries.
 */
using TMPro;
using Template;
using UnityEngine;

namespace PureWater
{
    public class EnabledFileds : MonoBehaviour
    {
        public TMP_Dropdown[] dropdown;
        public void InterActbleDropDown()
        {
            switch (ListInstructionsManager.instance.currentIndex)
            {
                case 4:
                    dropdown[0].interactable = true;
                    dropdown[1].interactable = true;
                    break;
                case 8:
                    dropdown[4].interactable = true;
                    dropdown[5].interactable = true;
                    break;
                case 6:
                    dropdown[2].interactable = true;
                    dropdown[3].interactable = true;
                    break;
            }
        }
    }

}
