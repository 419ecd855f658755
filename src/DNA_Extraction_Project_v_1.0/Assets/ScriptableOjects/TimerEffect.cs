/*
 * Drains a liquid while the experiment timer runs. When the timer's start event fires, the liquid
 * begins decreasing to 0 at speed 0.1; SpeedUp raises the timer's quickTime to 15 and the drain
 * speed to 0.5.
 */
using Template;
using UnityEngine;

namespace Genetic_material_extraction
{
    public class TimerEffect : MonoBehaviour
    {
        public Timer timer;
        public Material waterInitMaterial;
        public FillingSolotion liquid;
        private void Start()
        {
            timer.startTimer.AddListener(OnStartTimer);
        }
        public void OnStartTimer()
        {
            liquid.fillingSpeed = 0.1f;
            liquid.Decrease(0);
        }
        public void SpeedUp()
        {
            timer.quickTime = 15f;
            liquid.fillingSpeed = 0.5f;
        }
    }
}
