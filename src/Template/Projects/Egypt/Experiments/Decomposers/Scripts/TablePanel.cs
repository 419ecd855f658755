/*
 * Closing the panel checks the day entry for the current instruction step. Steps 6 to 10 map to
 * crumbRules entries 0 to 4. If either the Arabic or the English field of that entry has text, it
 * hides both day buttons, marks the step complete and makes both fields read-only. Steps 6 to 9
 * also show the AlertPutBag message, and step 10 resets the door's rotation instead. Other steps,
 * or empty fields, change nothing.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Decomposers
{
    public class TablePanel : MonoBehaviour
    {
        public Button closeButton;
        public ChangeCrumbThroughDays changeThrow;
        public GameObject door;
        private void Awake()
        {
            // Clicking the close button is what triggers the check, so there is no separate submit
            // button.
            closeButton.onClick.AddListener(OnEndEditFields);
        }

        // Chek if TablePanel is dome
        public void OnEndEditFields()
        {
            // The rule index is the step minus 6; for example step 8 reads crumbRules[2].
            // crumbRules therefore needs at least five entries.
            switch (ListInstructionsManager.instance.currentIndex)
            {
                case 6:
                    if (ListInstructionsManager.instance.currentIndex == 6)
                    {
                        // Text in just one language is enough to accept the day.
                        if (changeThrow.crumbRules[0].inputField.text != string.Empty ||
                            changeThrow.crumbRules[0].inputFieldEN.text != string.Empty)
                        {
                            // Both language versions of the day button are hidden, so the day
                            // cannot be started again after it is recorded.
                            changeThrow.crumbRules[0].dayButton.gameObject.SetActive(false);
                            changeThrow.crumbRules[0].dayButtonEN.gameObject.SetActive(false);
                            // The step number passed here matches the case label.
                            StepsOrderTemplate.instance.SetStepCompleted(6);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertPutBag", false, 4,
                                MessageSize.Samll, ExpiremntType.Instruction);
                            // The fields are locked after completion, so the recorded value cannot
                            // be edited later.
                            changeThrow.crumbRules[0].inputField.readOnly = true;
                            changeThrow.crumbRules[0].inputFieldEN.readOnly = true;
                        }
                        else
                        {
                            // Only the first day logs when both fields are empty; later days do
                            // nothing in that case.
                            print("Day one");
                        }
                    }

                    break;
                case 7:
                    if (ListInstructionsManager.instance.currentIndex == 7)
                    {
                        // Day two follows the same pattern with index 1.
                        if (changeThrow.crumbRules[1].inputField.text != string.Empty ||
                            changeThrow.crumbRules[1].inputFieldEN.text != string.Empty)
                        {
                            changeThrow.crumbRules[1].dayButton.gameObject.SetActive(false);
                            changeThrow.crumbRules[1].dayButtonEN.gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(7);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertPutBag", false, 4,
                                MessageSize.Samll, ExpiremntType.Instruction);
                            changeThrow.crumbRules[1].inputField.readOnly = true;
                            changeThrow.crumbRules[1].inputFieldEN.readOnly = true;
                        }
                    }

                    break;
                case 8:
                    if (ListInstructionsManager.instance.currentIndex == 8)
                    {
                        // Day three uses index 2 with the same OR rule across languages.
                        if (changeThrow.crumbRules[2].inputField.text != string.Empty ||
                            changeThrow.crumbRules[2].inputFieldEN.text != string.Empty)
                        {
                            changeThrow.crumbRules[2].dayButton.gameObject.SetActive(false);
                            changeThrow.crumbRules[2].dayButtonEN.gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(8);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertPutBag", false, 4,
                                MessageSize.Samll, ExpiremntType.Instruction);
                            changeThrow.crumbRules[2].inputField.readOnly = true;
                            changeThrow.crumbRules[2].inputFieldEN.readOnly = true;
                        }
                    }

                    break;
                case 9:
                    if (ListInstructionsManager.instance.currentIndex == 9)
                    {
                        // Day four uses index 3.
                        if (changeThrow.crumbRules[3].inputField.text != string.Empty ||
                            changeThrow.crumbRules[3].inputFieldEN.text != string.Empty)
                        {
                            changeThrow.crumbRules[3].dayButton.gameObject.SetActive(false);
                            changeThrow.crumbRules[3].dayButtonEN.gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(9);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertPutBag", false, 4,
                                MessageSize.Samll, ExpiremntType.Instruction);
                            changeThrow.crumbRules[3].inputField.readOnly = true;
                            changeThrow.crumbRules[3].inputFieldEN.readOnly = true;
                        }
                    }

                    break;
                case 10:
                    if (ListInstructionsManager.instance.currentIndex == 10)
                    {
                        // The last day uses index 4 and does not show the AlertPutBag message.
                        if (changeThrow.crumbRules[4].inputField.text != string.Empty ||
                            changeThrow.crumbRules[4].inputFieldEN.text != string.Empty)
                        {
                            changeThrow.crumbRules[4].dayButton.gameObject.SetActive(false);
                            changeThrow.crumbRules[4].dayButtonEN.gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(10);
                            // The door needs a RotateDoor component, or this line throws.
                            door.GetComponent<RotateDoor>().ResetRotate();
                            changeThrow.crumbRules[4].inputField.readOnly = true;
                            changeThrow.crumbRules[4].inputFieldEN.readOnly = true;
                        }
                    }

                    break;
            }
        }
    }
}
