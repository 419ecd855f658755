/*
 * Each frame copies ExpirmentDataManager's formatted time into the TextMeshProUGUI on this object,
 * which Start caches.
 */
using TMPro;
using UnityEngine;

namespace Template
{
    public class TimerExperimentText : MonoBehaviour
    {
        private TextMeshProUGUI timerText;

        private void Start()
        {
            timerText = GetComponent<TextMeshProUGUI>();
        }

        private void Update()
        {
            timerText.text = ExpirmentDataManager.instance.TimeToString();
        }
    }
}
