/*
 * Each frame, writes the referenced Timer's timeRemaining into this object's TextMeshPro text as
 * minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;

namespace EnergyAssociatedReaction83
{
    public class TimerUI : MonoBehaviour
    {
        TextMeshProUGUI text;
        [SerializeField] Timer timer;

        private void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }

        private void Update()
        {
            DisplayTime(timer.timeRemaining);
        }

        void DisplayTime(float timeToDisplay)
        {
            // Both parts are floored. For example, 125.7 seconds gives 2 and 5, shown as 02:05.
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

    }
}
