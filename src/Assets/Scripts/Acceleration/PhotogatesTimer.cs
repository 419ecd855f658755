/*
 * Counts a displayed time up toward a target while startCount is set, and also acts as a pressable
 * reset button. ExperimentManager sets value and startCount, and sets isReady after a reading is
 * tabled. A press while ready plays a sound, zeroes the timer, pushes the button model in and
 * completes a step; the release moves the button back.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Acceleration
{
    public class PhotogatesTimer : MonoBehaviour
    {
        public int stepIndex;
        public Text timerText;
        public Transform button;
        public Vector3 buttonOffcet;

        public float value;
        public float time;

        public bool startCount;
        public bool isIncrease;
        public bool isReady;
        public float incurseValue = 1;

        AudioSource audioSource;

        // Start is called before the first frame update
        void Start()
        {
            audioSource = GetComponent<AudioSource>();
        }

        // Update is called once per frame
        void Update()
        {
            if (startCount)
            {
                StartCount();
            }
        }

        void StartCount()
        {
            // time stops growing once it exceeds value, and may overshoot by one frame's
            // increment.
            if (time <= value)
            {
                time += Time.deltaTime* incurseValue;
            }
        }

        public void ResetTimer()
        {
            time = 0;
            startCount = false;

            timerText.text = time.ToString("0.000");
        }

        public void SetTimer(float newtime)
        {
            time = value;
            value = newtime;
            timerText.text = value.ToString("0.000");
        }

        private void OnMouseDown()
        {
            if (isReady)
            {
                audioSource.Play();
                ResetTimer();
                // isIncrease marks that the button model was pushed in, so OnMouseUp only moves it
                // back after a press that actually moved it.
                isIncrease = true;
                isReady = false;
                button.localPosition -= buttonOffcet;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }

        private void OnMouseUp()
        {
            if (isIncrease)
            {
                button.localPosition += buttonOffcet;
                isIncrease = false;
            }
        }
    }
}
