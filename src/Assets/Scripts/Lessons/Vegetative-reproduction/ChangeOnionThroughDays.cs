/*
 * Simulates an onion growing over five days. Each day has a Rules entry with two buttons, one per
 * language, that run ResetTools and then that day's change. Each change starts both slider timers,
 * opens panel 10 and adjusts the fills by that entry's values. Later days change more: day one
 * only lowers the beaker, day two adds root growth, day three tints the water, and days four and
 * five add leaf growth. inputIndex tells the table scripts which answer row is active.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

namespace Vegetative_reproduction
{
/// <summary>
/// Settings for one day. Root growth is used from day two, the water colour from day three, and
/// leaf growth on days four and five.
/// </summary>
[System.Serializable]
public class Rules
{
    public Button dayButton;
    public Button dayButtonEN;
    public float rootIncrementValue;
    public float leavesIncrementValue;
    public float decreaseValue;
    public GameObject water;
    public Color waterColor;

}
public class ChangeOnionThroughDays : MonoBehaviour
{
    public SliderTime sliderTimer;
    public SliderTime sliderTimerEN;
    public FillingSolotion onionRoots;
    public FillingSolotion beakerfill;
    public FillingSolotion onionLeaves;
    public Rules [] onionRules;
    public Button zoomIn;

    /// <summary>
    /// Stays 0 after day one and goes up with each later day, so after day three it is 2: the
    /// zero-based day being answered.
    /// </summary>
    public int inputIndex;
    /// <summary>
    /// Counts button presses. ResetTools disables the buttons of entry index and then advances it,
    /// so it follows the order of presses, not which button was pressed.
    /// </summary>
    public int index;
    private void Start()
    {
        EnabledButtons();
    }

    /// <summary>
    /// onionRules needs at least five entries. Each button's lambda passes its own fixed entry
    /// number.
    /// </summary>
    void EnabledButtons()
    {
        onionRules[0].dayButton.onClick.AddListener(() => 
        {
            ResetTools();
            ChangeOneDay(0);
        });
        onionRules[1].dayButton.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeTwoDay(1);
        });
        onionRules[2].dayButton.onClick.AddListener(()=>
        {
            ResetTools();
            ChangeThreeDays(2);
        } 
        );
        onionRules[3].dayButton.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeFourDays(3);
        }
        );
        onionRules[4].dayButton.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeFiveDays(4);
        }
        );

        onionRules[0].dayButtonEN.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeOneDay(0);
        });
        onionRules[1].dayButtonEN.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeTwoDay(1);
        });
        onionRules[2].dayButtonEN.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeThreeDays(2);
        }
        );
        onionRules[3].dayButtonEN.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeFourDays(3);
        }
        );
        onionRules[4].dayButtonEN.onClick.AddListener(() =>
        {
            ResetTools();
            ChangeFiveDays(4);
        }
        );
    }
    void ResetTools()
    {
        onionRules[index].dayButton.interactable = false;
        onionRules[index].dayButtonEN.interactable = false;
        sliderTimer.RestTime();
        index++;
    }
    /// <summary>
    /// The parameter shadows the index field, so each day method reads the entry it is given, not
    /// the press counter.
    /// </summary>
    void ChangeOneDay(int index)
    {
        UIReferncePanels.instance.ActivePanel(10, true);
        sliderTimer.StartTimer();
        sliderTimerEN.StartTimer();
        // Only day one sets the beaker's fillingSpeed to 1; the later days keep whatever speed the
        // beaker has.
        beakerfill.fillingSpeed = 1f;
        beakerfill.Decrease(onionRules[index].decreaseValue);
    }
    void ChangeTwoDay(int index)
    {
        UIReferncePanels.instance.ActivePanel(10, true);
        sliderTimer.StartTimer();
        sliderTimerEN.StartTimer();
        beakerfill.Decrease(onionRules[index].decreaseValue);
        onionRoots.Increase(onionRules[index].rootIncrementValue);
        // Days two to five advance inputIndex, so it is 1 after day two and 4 after day five.
        inputIndex++;
    }
    void ChangeThreeDays(int index)
    {
        UIReferncePanels.instance.ActivePanel(10, true);
        sliderTimer.StartTimer();
        sliderTimerEN.StartTimer();
        beakerfill.Decrease(onionRules[index].decreaseValue);
        onionRoots.Increase(onionRules[index].rootIncrementValue);
        onionRules[index].water.GetComponent<Renderer>().material.DOColor(onionRules[index].waterColor, 2f);
        inputIndex++;
    }
    void ChangeFourDays(int index)
    {
        UIReferncePanels.instance.ActivePanel(10, true);
        sliderTimer.StartTimer();
        sliderTimerEN.StartTimer();
        beakerfill.Decrease(onionRules[index].decreaseValue);
        onionRoots.Increase(onionRules[index].rootIncrementValue);
        onionLeaves.Increase(onionRules[index].leavesIncrementValue);
        onionRules[index].water.GetComponent<Renderer>().material.DOColor(onionRules[index].waterColor, 2f);
        inputIndex++;
    }
    void ChangeFiveDays(int index)
    {
        UIReferncePanels.instance.ActivePanel(10, true);
        sliderTimer.StartTimer();
        sliderTimerEN.StartTimer();
        beakerfill.Decrease(onionRules[index].decreaseValue);
        onionRoots.Increase(onionRules[index].rootIncrementValue);
        onionLeaves.Increase(onionRules[index].leavesIncrementValue);
        onionRules[index].water.GetComponent<Renderer>().material.DOColor(onionRules[index].waterColor, 2f);
        inputIndex++;
    }
}
}
