/*
 * Runs a count-up timer from the first frame and shows it as minutes, seconds and hundredths,
 * stopping at maxTime.
 */
using UnityEngine;
using TMPro;

public class TimerFats : MonoBehaviour
{
    public TMP_Text timerText;  
    public float maxTime = 60f;      
    float currentTime = 0f;
    bool isRunning = true;

    void Update()
    {
        if (!isRunning) return;

        currentTime += Time.deltaTime;
        if (currentTime >= maxTime)
        {
            currentTime = maxTime; 
            isRunning = false;
        }

        UpdateTimerUI();
    }

    void UpdateTimerUI()
    {
        int minutes = Mathf.FloorToInt(currentTime / 60f);
        int seconds = Mathf.FloorToInt(currentTime % 60f);
        // The third field counts hundredths of a second. Example: 3.75 s gives minutes 0, seconds
        // 3 and 375 % 100 = 75, shown as "00:03:75".
        int milliseconds = Mathf.FloorToInt((currentTime * 100f) % 100f);

        timerText.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, milliseconds);
    }
}
