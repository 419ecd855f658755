/*
 * Pressing timerButton shows panel, starts sliderTime and disables the button, so this button can
 * start the timer only once.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace JO_StudyGlucose_232;

public class TimerButtonEvent : MonoBehaviour
{
	public GameObject panel;

	public SliderTime sliderTime;

	public Button timerButton;

	private void Awake()
	{
		timerButton.onClick.AddListener(StartEffect);
	}

	public void StartEffect()
	{
		panel.SetActive(value: true);
		sliderTime.StartTimer();
		timerButton.interactable = false;
	}
}
