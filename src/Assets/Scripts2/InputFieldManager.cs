/*
 * Every frame, enables at most one field in each of two parallel arrays based on
 * ListInstructionsManager.instance.currentIndex. Index 14 enables element 0, 15 enables element 1,
 * 16 enables element 2 and 17 enables element 3. All other fields in positions 0 to 3 are made
 * non-interactable. input and inputEn are handled identically, so each must hold at least four
 * fields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Template;

public class InputFieldManager : MonoBehaviour
{
    public TMP_InputField[] input;
    public TMP_InputField[] inputEn;

    /// <summary>
    /// Polling each frame keeps the fields in step with currentIndex without any event from the
    /// instruction list. With currentIndex 15, only input[1] and inputEn[1] are interactable.
    /// </summary>
    void Update()
    {
        EnableInputField();
        EnableInputField2();
        EnableInputField3();
        EnableInputField4();

        EnableInputFieldEN();
        EnableInputField2EN();
        EnableInputField3EN();
        EnableInputField4EN();
    }

    /// <summary>
    /// Each method sets interactable in both branches, so a field is locked again as soon as the
    /// index moves off its step.
    /// </summary>
    public void EnableInputField()
    {
        if (ListInstructionsManager.instance.currentIndex == 14)
        {
            input[0].interactable = true;
        }
        else
        {
            input[0].interactable = false;
        }
    }
    public void EnableInputField2()
    {
        if (ListInstructionsManager.instance.currentIndex == 15)
        {
            input[1].interactable = true;
        }
        else
        {
            input[1].interactable = false;
        }
    }
    public void EnableInputField3()
    {
        if (ListInstructionsManager.instance.currentIndex == 16)
        {
            input[2].interactable = true;
        }
        else
        {
            input[2].interactable = false;
        }
    }
    public void EnableInputField4()
    {
        if (ListInstructionsManager.instance.currentIndex == 17)
        {
            input[3].interactable = true;
        }
        else
        {
            input[3].interactable = false;
        }
    }
    public void EnableInputFieldEN()
    {
        if (ListInstructionsManager.instance.currentIndex == 14)
        {
            inputEn[0].interactable = true;
        }
        else
        {
            inputEn[0].interactable = false;
        }
    }
    public void EnableInputField2EN()
    {
        if (ListInstructionsManager.instance.currentIndex == 15)
        {
            inputEn[1].interactable = true;
        }
        else
        {
            inputEn[1].interactable = false;
        }
    }
    public void EnableInputField3EN()
    {
        if (ListInstructionsManager.instance.currentIndex == 16)
        {
            inputEn[2].interactable = true;
        }
        else
        {
            inputEn[2].interactable = false;
        }
    }
    public void EnableInputField4EN()
    {
        if (ListInstructionsManager.instance.currentIndex == 17)
        {
            inputEn[3].interactable = true;
        }
        else
        {
            inputEn[3].interactable = false;
        }
    }
}
