/*
 * Runs the waiting-time part of an experiment. On enable it picks the slider and buttons for the
 * current language and wires them up. Either button shows the slider and starts its SliderTime.
 * The twenty-four button also sets a quick time and starts filling the tubes. While the timer
 * runs, Update blends the steel wool material and bump strength by the remaining-time ratio. The
 * slider's endTime event hides the slider and marks the instruction complete.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using Liquid;
using UnityEngine;
using UnityEngine.UI;

namespace Determine_the_amount
{
    public class TimerEvent : MonoBehaviour
    {
        public Button allnightButton;
        public Button allnightButtonEN;
        public Button tweentyFourButton;
        public Button tweentyFourButtonEN;
        public GameObject sliderTime;
        public GameObject sliderTimeEN;


        public FillEmptyLiquid[] tubeLiquid;

        public Material initMaterial;
        public Material newMaterial;
        public Renderer steelWool;
        public Texture2D newNormalTexture;
        public Texture2D mainTexture;

        public float newNormalMapIntensity;

        /// <summary>
        /// Set once the main texture has been swapped, so ChangeTexture swaps it only one time.
        /// </summary>
        private bool isTextureChanaged;
        private float durationToChange;

        private GameObject currentSlider;
        private Button currentNightButton;
        private Button currentTweentyButton;
        private void OnEnable()
        {
            // Language 0 uses the plain objects and any other index uses the EN ones. The three
            // choices must agree so the listeners below act on one set.
            currentSlider = SettingsManager.instance.LanguageIndex == 0 ? sliderTime : sliderTimeEN;
            currentNightButton = SettingsManager.instance.LanguageIndex == 0 ? allnightButton : allnightButtonEN;
            currentTweentyButton = SettingsManager.instance.LanguageIndex == 0 ? tweentyFourButton : tweentyFourButtonEN;
            //Active the timer
            currentSlider.GetComponent<SliderTime>().endTime.AddListener(UnabledTimer);
            currentNightButton.onClick.AddListener(OnButtonClicked);
            currentTweentyButton.onClick.AddListener(OnTweentyFourClicked);
        }

        void Update()
        {
            // Nothing is blended unless the current slider's timer is running.
            if (!currentSlider.GetComponent<SliderTime>().timerIsRunning)
            {
                return;
            }
            // For example, a time of 100 with 25 remaining gives 0.25. That value is the lerp
            // factor and also scales the bump strength to a quarter of newNormalMapIntensity.
            durationToChange = currentSlider.GetComponent<SliderTime>().timeRemaining / currentSlider.GetComponent<SliderTime>().time;
            steelWool.material.Lerp(initMaterial, newMaterial, durationToChange);
            StartCoroutine(ChangeTexture());
            steelWool.material.SetTexture("_BumpMap", newNormalTexture);
            steelWool.material.SetFloat("_BumpScale", newNormalMapIntensity * durationToChange);
        }

        private void OnButtonClicked()
        {
            currentNightButton.interactable = false;
            currentSlider.SetActive(true);
            currentSlider.GetComponent<SliderTime>().StartTimer();
        }

        private void OnTweentyFourClicked()
        {
            currentTweentyButton.interactable = false;
            currentSlider.SetActive(true);
            // quickTime is set before StartTimer so the timer starts with it.
            currentSlider.GetComponent<SliderTime>().quickTime = 10;
            currentSlider.GetComponent<SliderTime>().StartTimer();
            StartCoroutine(ChangeFill());
        }

        public void UnabledTimer()
        {
            currentSlider.SetActive(false);
            // Completes the instruction, re-enables step switching and shows the next-step
            // message.
            ListInstructionsManager.instance.SetComplete();
            EventsManager.instance.EnableSwitchStepsOrder();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        }

        IEnumerator ChangeTexture()
        {
            // Waits until at least 30 time units remain and the texture has not yet been changed.
            yield return new WaitUntil(() => currentSlider.GetComponent<SliderTime>().timeRemaining >= 30 && !isTextureChanaged);
            steelWool.material.SetTexture("_MainTex", mainTexture);
            isTextureChanaged = true;
        }

        IEnumerator ChangeFill()
        {
            yield return new WaitUntil(() => currentSlider.GetComponent<SliderTime>().timeRemaining >= 30);
            foreach (FillEmptyLiquid item in tubeLiquid)
            {
                // Each tube's fill is started towards 0.136.
                item.StartFill(0.136f);
            }
        }
    }
}
