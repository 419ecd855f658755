/*
 * Counts elapsed time from the component's first update and shows it as minutes and seconds with
 * one decimal, stopping and clamping at stopAtTime. It runs immediately, and StartTimer restarts
 * it from zero.
 */
using TMPro;
using UnityEngine;

public class DecimalTimer : MonoBehaviour
{
    [Header("UI")]
    public TextMeshProUGUI timerText;

    [Header("Timer Settings")]
    public float stopAtTime = 1.5f;

    float currentTime = 0f;
    bool isRunning = true;

    void Update()
    {
        if (!isRunning)
            return;

        currentTime += Time.deltaTime;

        if (currentTime >= stopAtTime)
        {
            currentTime = stopAtTime;
            isRunning = false;
        }

        UpdateDisplay();
    }

    void UpdateDisplay()
    {
        int minutes = (int)(currentTime / 60f);
        // Example: 1.5 s gives minutes 0 and seconds 1.5, shown as "00:01.5". 65.4 s gives minutes
        // 1 and seconds 5.4, shown as "01:05.4".
        float seconds = (currentTime % 60f);

        timerText.text = string.Format("{0:00}:{1:00.0}",
            minutes,
            seconds);
    }

    public void StartTimer()
    {
        currentTime = 0f;
        isRunning = true;
    }

    public void StopTimer()
    {
        isRunning = false;
    }

    public float CurrentTime => currentTime;
}
