/*
 * Unlocks a ruler and then one pair of input fields as the timeline plays out. Either slider
 * reaching its end unblocks the ruler for dragging and shows an alert. Fixing the ruler at its
 * first fix point makes the fields at changeOnionThrough.inputIndex editable, and ResetRuler
 * blocks the ruler again for the next round.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using Validate;
using TMPro;

namespace Vegetative_reproduction
{
[System.Serializable]
public class InputRules
{
    public TMP_InputField inputField;
    public ValidateInputField inputFieldValidate;
    public bool isDone;
}
[System.Serializable]
public class InputRulesEN
{
    public TMP_InputField inputField;
    public ValidateInputField inputFieldValidate;
    public bool isDone;
}
public class EnableInputfileds : MonoBehaviour
{
    public GameObject ruler;
    /// <summary>
    /// Read in step with inputRulesENs: one index selects an entry in each, so both arrays need an
    /// entry at every index passed in.
    /// </summary>
    public InputRules [] inputRules;
    public InputRulesEN [] inputRulesENs;
    public SliderTime sliderTime;
    public SliderTime sliderTimEN;
    public ChangeOnionThroughDays changeOnionThrough;
  

    private void Start()
    {
        sliderTime.endTime.AddListener(EnableRuler);
        sliderTimEN.endTime.AddListener(EnableRuler);
        // Only fix point 0 is listened to, and inputIndex is read when the fix happens rather than
        // at Start, so the fields opened follow the current day.
        ruler.GetComponent<FixObjectV1>().fixObjectData[0].fixEvent.AddListener(() => 
        {
           InputFiledsActivate(changeOnionThrough.inputIndex);
        });
    }
    public void EnableRuler()
    {
        MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertUseRuler", false, 4f, MessageSize.Samll,ExpiremntType.Instruction);
        ruler.GetComponent<BlockDragObjects>().UnBlockDarg();
    }
    public void InputFiledsActivate(int index)
    {
        inputRules[index].inputField.interactable = true;
        inputRules[index].inputFieldValidate.tMP_InputField.interactable = true;

        inputRulesENs[index].inputField.interactable = true;
        inputRulesENs[index].inputFieldValidate.tMP_InputField.interactable = true;
    }
    public void ResetRuler()
    {
        // Puts the ruler back to its pre-fix state: dragging blocked until the next EnableRuler,
        // repositioning and rotation on, and fix point 0 no longer marked fixed.
        ruler.GetComponent<BlockDragObjects>().BlockDarg();
        ruler.GetComponent<RepostionObject>().activeRepostion = true;
        ruler.GetComponent<RotateWhenDrag>().enabled = true;
        ruler.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;

    }
}
}
