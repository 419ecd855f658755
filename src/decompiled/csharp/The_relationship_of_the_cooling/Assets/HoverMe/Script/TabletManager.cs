/*
 * Unlocks the table's input fields for the current instruction step and counts answered dropdowns.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace metal_properties;
public class TabletManager : MonoBehaviour
{
    public TMP_InputField[] input;

    public TMP_Dropdown[] dropdown;

    public int counter;

    public void ActivateInputField()
    {
        // Step 4 opens fields 0 to 2 and step 13 opens fields 3 to 5, so input needs at least six
        // entries.
        if (ListInstructionsManager.instance.currentIndex == 4)
        {
            input[0].interactable = true;
            input[1].interactable = true;
            input[2].interactable = true;
        }
        if (ListInstructionsManager.instance.currentIndex == 13)
        {
            input[3].interactable = true;
            input[4].interactable = true;
            input[5].interactable = true;
        }
    }

    public void DropDownCheck()
    {
        // Completion fires only on exactly the third call. Further calls pass 3 and do nothing.
        counter++;
        if (counter == 3)
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3f);
        }
    }
}
