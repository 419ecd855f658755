/*
 * Fades the plant's material alpha from a slider timer. Whichever of the two timers raises
 * startTimer becomes current, and Update then sets alpha from the time left on every frame.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace HowDoesLightAffectPlants1
{
    public class ReturnPlante : MonoBehaviour
    {
        public SliderTime sliderTimerAr;
        public SliderTime sliderTimerEn;
        public bool startChanges;
        private MeshRenderer plantMesh;
        private SliderTime currentSliderTimer;

        void Start()
        {
            plantMesh = GetComponent<MeshRenderer>();
            sliderTimerAr.startTimer.AddListener(() => ChangeAlpha(sliderTimerAr));
            sliderTimerEn.startTimer.AddListener(() => ChangeAlpha(sliderTimerEn));
        }

        void Update()
        {
            if (!startChanges)
            {
                return;
            }
            Color color = plantMesh.material.color;
            // With time 10 and timeRemaining 4, alpha is 1 - 0.4 = 0.6.
            color.a = 1 - (currentSliderTimer.timeRemaining / currentSliderTimer.time);
            plantMesh.material.color = color;

            // Updating stops only when alpha is exactly zero, which needs timeRemaining equal to
            // time.
            if (plantMesh.material.color.a == 0)
            {
                startChanges = false;
            }
        }
        public void ChangeAlpha(SliderTime sliderTimer)
        {
            currentSliderTimer = sliderTimer;
            startChanges = true;
        }
    }
}
