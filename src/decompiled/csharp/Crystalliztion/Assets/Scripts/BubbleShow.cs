/*
 * Shows the whiteBubles objects one by one, spread evenly over the timer's duration, and completes
 * the step after the last one. A CorotinePause runs BublesEffect, which shows one bubble and
 * re-arms the pause. Update rescales the interval when the timer speed changes.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace Crystalliztion;

public class BubbleShow : MonoBehaviour
{
	public SliderTime sliderTimeAr;

	public SliderTime sliderTimeEn;

	public GameObject[] whiteBubles;

	private SliderTime sliderTime;

	private CorotinePause corotinePause;

	private float currentQuickTime;

	private int index;

	private void Start()
	{
		sliderTime = ((SettingsManager.instance.LanguageIndex == 0) ? sliderTimeAr : sliderTimeEn);
		corotinePause = new CorotinePause(0f, delegate
		{
			StartCoroutine(BublesEffect());
		});
		corotinePause.StartEvents();
		currentQuickTime = Timer.instance.quickTime;
		if ((bool)sliderTime)
		{
			// Interval per bubble: for example, time 60 at quickTime 2 over 6 bubbles gives 5.
			corotinePause.time = sliderTime.time / sliderTime.quickTime / (float)whiteBubles.Length;
		}
		else
		{
			corotinePause.time = Timer.instance.time / currentQuickTime / (float)whiteBubles.Length;
		}
	}

	private void OnDestroy()
	{
		corotinePause.OnDestroyEvents();
	}

	private void Update()
	{
		if (Timer.instance.quickTime != currentQuickTime)
		{
			currentQuickTime = Timer.instance.quickTime;
			// Spreads the remaining time over the bubbles still hidden. Max keeps the divisor at 1
			// or more once every bubble is shown.
			corotinePause.time = Timer.instance.timeRemaining / currentQuickTime / (float)Mathf.Max(whiteBubles.Length - index, 1);
		}
	}

	public void StartBubble()
	{
		corotinePause.StartCorotinePause();
	}

	private IEnumerator BublesEffect()
	{
		if (index >= whiteBubles.Length)
		{
			StepsOrderTemplate.instance.SetStepCompleted();
			yield break;
		}
		// The run after the last bubble finds index equal to the array length and completes the
		// step.
		whiteBubles[index].SetActive(value: true);
		index++;
		yield return new WaitForEndOfFrame();
		corotinePause.StartCorotinePause();
	}
}
