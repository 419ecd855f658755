/*
 * Shows Timer.instance.timeRemaining as mm:ss every frame. When the time reaches zero or below,
 * endTime stops the check from firing again and a coroutine waits one second before calling
 * QuickTimeButtonClick. Enabling the object clears endTime, so the end can trigger again.
 */
using TMPro;
using UnityEngine;

namespace Template
{
    public class TimePanel : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI timeText;

        [SerializeField]
        private bool endTime;

        private AudioSource audioSource;

        private void OnEnable()
        {
            endTime = false;
        }
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        private void Update()
        {
            DisplayTime(Timer.instance.timeRemaining);
        }

        private void DisplayTime(float timeToDisplay)
        {

            // Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05. Negative time
            // floors away from zero, so -0.5 shows as -01:-01.
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            if (timeToDisplay <= 0 && !endTime)
            {
                endTime = true;
                StartCoroutine(Close());
            }
        }

        private System.Collections.IEnumerator Close()
        {
            yield return new WaitForSeconds(1);
            QuickTimeButtonClick();
        }

        private void QuickTimeButtonClick()
        {
           


        }

    }
}
