/*
 * Animates nails rusting while a language-specific time slider runs, and tracks when every nail
 * sits in its tong. OnEnable wires the chosen slider's end event and the chosen button. The button
 * starts the timer. Update then blends each nail's material, colour and normal map by the slider's
 * remaining-time ratio. The slider's end event hides the slider and marks the instruction
 * complete. AllFixed runs separately and reads the isPlaced flags on FillTongWithNail.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using Liquid;
namespace Iron_Rusting
{
    [System.Serializable]
    public class NailRules
    {
        public Renderer nail;
        public Material initMaterial;
        public Material newMaterial;
        public Texture2D newNormalTexture;
        public float newNormalMapIntensity;
        public ColoringLiquid coloringLiquid;
        public Color newColor;
        public Color colorLiquid;
    }
    public class NailsEffects : MonoBehaviour
    {
        public NailRules[] nailRules;
        public GameObject[] nails;
        public GameObject sliderTime;
        public GameObject sliderTimeEN;
        public Button timerButton;
        public Button timerButtonEN;
        Button currentButton;
        GameObject currentSlider;
        bool timeToChange = false;
        public bool TimeToChange { get => timeToChange; set => timeToChange = value; }
        private void OnEnable()
        {
            // Language index 0 uses sliderTime and timerButton, and any other index uses the EN
            // pair. The rest of the class works only with the chosen pair.
            currentSlider = SettingsManager.instance.LanguageIndex == 0 ? sliderTime : sliderTimeEN;
            currentButton = SettingsManager.instance.LanguageIndex == 0 ? timerButton : timerButtonEN;
            currentSlider.GetComponent<SliderTime>().endTime.AddListener(UnabledTimer);
            currentButton.onClick.AddListener(delegate
                    {
                        EnabledTimer(true);
                    });
        }

        void Update()
        {
            if (!currentSlider.GetComponent<SliderTime>().timerIsRunning) return;
            for (int i = 0; i < nailRules.Length; i++)
            {
                if (currentSlider.GetComponent<SliderTime>().timerIsRunning)
                {

                    // Ratio of remaining to total time. For example, 15 of 60 seconds gives 0.25,
                    // so the material sits a quarter of the way from initMaterial to newMaterial
                    // and the bump scale is a quarter of newNormalMapIntensity.
                    var valueNormalized = currentSlider.GetComponent<SliderTime>().timeRemaining / currentSlider.GetComponent<SliderTime>().time;
                    nailRules[i].nail.material.Lerp(nailRules[i].initMaterial, nailRules[i].newMaterial, valueNormalized);
                    if (nailRules[i].coloringLiquid)
                        nailRules[i].coloringLiquid.Coloring(nailRules[i].colorLiquid, 25);

                    // Lerps from the material's current colour rather than a fixed start, so the
                    // step compounds across frames: at 0.5, each frame closes half the remaining
                    // gap to newColor.
                    Color lerpedColor = Color.Lerp(nailRules[i].nail.material.color, nailRules[i].newColor, valueNormalized);
                    nailRules[i].nail.material.color = lerpedColor;
                    nailRules[i].nail.material.SetTexture("_BumpMap", nailRules[i].newNormalTexture);
                    nailRules[i].nail.material.SetFloat("_BumpScale", nailRules[i].newNormalMapIntensity * valueNormalized);
                    foreach (GameObject nail in nails) { nail.GetComponent<HighlightObject>().FillMaterial(); }

                    TimeToChange = false;
                }
            }
        }

        public void EnabledTimer(bool enabled)
        {
            TimeToChange = enabled;
            currentSlider.SetActive(enabled);
            currentSlider.GetComponent<SliderTime>().StartTimer();
            // While the timer is enabled the button can't be clicked, so a second press can't
            // restart it.
            currentButton.interactable = !enabled;
        }
        public void UnabledTimer()
        {
            foreach (GameObject nail in nails)
            { nail.GetComponent<HighlightObject>().FillMaterial(); }
            currentSlider.SetActive(false);
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4.0f);
        }
        public void AllFixed()
        {
            // The test sits inside the loop, but counter can equal the length only on the last
            // pass, once every nail is placed. Only nails 0 and 2 are then updated, so the array
            // needs at least three entries.
            int counter = 0;
            for (int i = 0; i < nails.Length; i++)
            {
                if (nails[i].GetComponent<FillTongWithNail>().isPlaced)
                {
                    counter++;
                }

                if (counter == nails.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(12);
                    nails[0].GetComponent<FillTongWithNail>().SetMaterial();
                    nails[2].GetComponent<FillTongWithNail>().SetMaterial();
                    nails[0].GetComponent<HighlightObject>().FillMaterial();
                    nails[2].GetComponent<HighlightObject>().FillMaterial();
                }
            }

        }
    }
}
