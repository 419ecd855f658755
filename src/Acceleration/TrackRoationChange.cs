/*
 * Maps a slider to the track's tilt. Each change sets gate.angle and ExperimentManager's speed and
 * rotates the track. The slider is then snapped to two positions: the first value at or below 0.6
 * sets it to 0.5, locks it and completes stepIndex, and anything above 0.6 becomes 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Acceleration
{
    public class TrackRoationChange : MonoBehaviour
    {
       
        public Gate gate;
        public Slider slider;
        public Transform trackTransform;
        public float scaler;
        public int stepIndex;
        private float value;
        private bool isChanged;

        void Start()
        {
            slider.onValueChanged.AddListener((float a) => { ValueChangeCheck(); } );
            value = slider.value;
        }

        public void CheckToEnable()
        {
            // Locks the slider once it sits below 0.6, which matches the snapped 0.5 position.
            if(slider.value < 0.6){
                slider.interactable = false;
            }else {
                slider.interactable = true;
            }
        }

        public void ValueChangeCheck() {
            gate.angle = slider.value;
            ExperimentManager.instance.ChangeAngleSpeed(slider.value);
            // Tilt on x is value times scaler, so scaler 10 and value 1 give 10 degrees, with y
            // fixed at 270.
            trackTransform.transform.rotation = Quaternion.Euler(slider.value * scaler, 270,trackTransform.rotation.z);
            if (slider.value <= 0.6 && isChanged == false)
            {
                isChanged = true;
                // Writing slider.value raises onValueChanged again. With 0.5 the re-entry skips
                // both branches because isChanged is already true, so the step completes only
                // once.
                slider.value = 0.5f;
                slider.interactable = false;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            } else if (slider.value > 0.6) {
                // Raising to 1 re-enters once, and a second write of 1 does not change the value.
                slider.value= 1;
            }
            if (slider.value != value) {
                value = slider.value;
            }
        }
    }
}
