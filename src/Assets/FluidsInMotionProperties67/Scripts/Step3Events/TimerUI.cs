/*
 * Shows a Timer's remaining seconds as minutes and seconds in the TextMeshProUGUI on the same
 * object, refreshed every frame.
 */
using UnityEngine;
using TMPro;
using Template;

namespace CombinationReaction
{
    public class TimerUI : MonoBehaviour
    {

        TextMeshProUGUI text;
        [SerializeField]
        Timer timer;
        void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }
        // Update is called once per frame
        void Update()
        {
            DisplayTime(timer.timeRemaining);
        }

        /// <summary>
        /// Both parts are floored. For example, 125.7 gives 2 minutes and 5 seconds, shown as
        /// 02:05.
        /// </summary>
        void DisplayTime(float timeToDisplay)
        {
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }
}
