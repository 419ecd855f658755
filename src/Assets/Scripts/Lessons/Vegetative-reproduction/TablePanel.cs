/*
 * Commits the current day's entry when the close button is clicked. At changeThrow.inputIndex, if
 * either entry is unfinished and at least one field holds validated text, it hides that day's
 * buttons, resets the ruler, makes both fields read-only, advances the lesson step and marks both
 * entries done.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Vegetative_reproduction
{
public class TablePanel : MonoBehaviour
{
    public Button closeButton;
    public EnableInputfileds inputfileds;
    public ChangeOnionThroughDays changeThrow;
    bool completeDayOne;
    bool completeDayTwo;
    bool completeDayThree;
    bool completeDayFour;
    bool completeDayFive;
    private void Awake()
    {
        closeButton.onClick.AddListener(OnEndEditFields);
    }
    public void OnEndEditFields()
    {
        
        if (!inputfileds.inputRules[changeThrow.inputIndex].isDone || !inputfileds.inputRulesENs[changeThrow.inputIndex].isDone)
        {
            // && binds tighter than ||, so one filled, validated field is enough: text "12" with
            // its validator done passes even when the other field is empty.
            if (inputfileds.inputRules[changeThrow.inputIndex].inputField.text != string.Empty && inputfileds.inputRules[changeThrow.inputIndex].inputFieldValidate.isDone ||
               inputfileds.inputRulesENs[changeThrow.inputIndex].inputField.text != string.Empty && inputfileds.inputRulesENs[changeThrow.inputIndex].inputFieldValidate.isDone)
            {
                changeThrow.onionRules[changeThrow.inputIndex].dayButton.gameObject.SetActive(false);
                changeThrow.onionRules[changeThrow.inputIndex].dayButtonEN.gameObject.SetActive(false);
                inputfileds.ResetRuler();
                inputfileds.inputRules[changeThrow.inputIndex].inputField.readOnly = true;
                inputfileds.inputRulesENs[changeThrow.inputIndex].inputField.readOnly = true;
                StepsOrderTemplate.instance.SetStepCompleted();
                // Marking both entries done makes the check above fail on a repeat click, so the
                // step is completed only once per day.
                inputfileds.inputRules[changeThrow.inputIndex].isDone = true;
                inputfileds.inputRulesENs[changeThrow.inputIndex].isDone = true;
            }
        }
    }
}
}
