/*
 * Every frame, writes QuizTimer.instance.timeRemaining to the TextMeshPro text on the same object
 * as zero-padded minutes and seconds. For example, 90.4 seconds shows as 01:30.
 */
using TMPro;
using UnityEngine;

namespace Template
{
    public class TimerUI : MonoBehaviour
    {
        private TextMeshProUGUI text;
        private void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }
        private void Start()
        {

        }

        private void Update()
        {
            DisplayTime(QuizTimer.instance.timeRemaining);
        }

        private  void DisplayTime(float timeToDisplay)
        {


            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);

            text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }
}
