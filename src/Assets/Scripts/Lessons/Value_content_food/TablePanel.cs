/*
 * Checks the answer fields when the close button is pressed. Only an entry whose stepIndex equals
 * the current instruction index is checked. A non-empty field completes that step and becomes
 * read-only; an empty one shows the "AlertInputsNotice" message.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace living_organisms_composed
{
/// <summary>
/// Pairs one input field with the instruction step it answers.
/// </summary>
[System.Serializable]
public class InputRules
{
    public TMP_InputField _InputField;
    public int stepIndex;
}
public class TablePanel : MonoBehaviour
{
    public InputRules [] _InputField;
    public Button closeButton;
    void Start()
    {
        closeButton.onClick.AddListener(InputsChecker);
    }

    public void InputsChecker()
    {
        for (int i = 0; i < _InputField.Length; i++)
        {
            if (ListInstructionsManager.instance.currentIndex == _InputField[i].stepIndex)
            {
                if (_InputField[i]._InputField.text != string.Empty)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(_InputField[i].stepIndex);
                    _InputField[i]._InputField.readOnly = true;
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWithSize("AlertInputsNotice", false, 4f, MessageSize.Samll);
                }
            }
        }
    }
}
}
