/*
 * Displays a temperature that eases toward a target value. Entering a trigger named in otherName
 * sets the target from that object's ObjectTemperature, leaving it resets the target to initTemp,
 * and ChangeTemp sets it directly. Each of these clears isInital so that Update resumes easing.
 * Update stops once the displayed value equals the target.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class Thermometer : MonoBehaviour
    {
        public string formatText = "0.00";
        public float tempReadSpeed;
        public float initTemp;
        [Header("Name Objects to Measure")]
        public string[] otherName;
        public TMP_Text tempText;
        public UnityEvent onStart;
        public UnityEvent onEnd;
        public UnityEvent onUpdate;
        private float currentDisplayedTemp;
        private float deltaTemp;
        private ObjectTemperature objectTemperature;
        public float currentTemp;
        public string tempDegree;
        bool isInital;

        private void Awake()
        {
            currentTemp = initTemp;
            currentDisplayedTemp = initTemp;
            // formatText followed by tempDegree forms the numeric format string, so the degree
            // suffix is part of the format.
            tempText.text = initTemp.ToString(formatText + tempDegree);
        }

        void Update()
        {
            if (PauseManager.instance.isPaused)
            {
                return;
            }
            if (isInital)
            {
                return;
            }

            // The gap is rounded to 0.1, and the display moves by speed times frame time times the
            // gap. For example, going from 20 toward 80 with speed 1 and a 0.02 s frame, it gains
            // 1.2. Once the gap rounds to 0, the display stops moving.
            deltaTemp = currentDisplayedTemp - currentTemp;
            deltaTemp = Mathf.Round(deltaTemp * 10.0f) * 0.1f;
            currentDisplayedTemp -= tempReadSpeed * Time.deltaTime * deltaTemp;
            tempText.text = (Mathf.Round(currentDisplayedTemp * 10.0f) * 0.1f).ToString(formatText + tempDegree);

            if (currentTemp == currentDisplayedTemp)
            {
                isInital = true;
            }
            onUpdate.Invoke();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.InArray(otherName))
            {
                objectTemperature = other.GetComponent<ObjectTemperature>();
                currentTemp = objectTemperature.cuurentTemp;
                isInital = false;
                onStart.Invoke();

            }
        }
        private void OnTriggerExit(Collider other)
        {
            if (other.name.InArray(otherName))
            {
                currentTemp = initTemp;
                isInital = false;
                tempText.text = ((int)currentTemp).ToString(formatText + tempDegree);
                onEnd.Invoke();
            }
        }

        public void ChangeTemp(float newtTemp)
        {
            currentTemp = newtTemp;
            isInital = false;
            onStart.Invoke();
        }
    }
}
