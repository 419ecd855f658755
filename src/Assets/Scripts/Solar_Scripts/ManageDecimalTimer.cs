/*
 * Shows a count-up timer with two decimals that stays idle until StartTimer supplies a stop time,
 * then runs from zero and clamps at that time. Awake writes "00:00.00" so the text is set before
 * any start.
 */
using TMPro;
using UnityEngine;

public class ManageDecimalTimer : MonoBehaviour
{
    [Header("UI")]
    public TextMeshProUGUI timerText;

    float currentTime = 0f;
    float stopAtTime = 0f;
    bool isRunning = false;

    void Awake()
    {
        currentTime = 0f;
        isRunning = false;

        UpdateDisplay();

    }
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
        float seconds = currentTime % 60f;

        timerText.text =
            string.Format("{0:00}:{1:00.00}",
            minutes,
            seconds);
    }

    public void StartTimer(float stopTime)
    {
        // Example: StartTimer(2.5) counts from 0 and stops showing "00:02.50". A stopTime of 0 or
        // less stops on the first Update.
        stopAtTime = stopTime;
        currentTime = 0f;
        isRunning = true;

        UpdateDisplay();
    }

    public void StopTimer()
    {
        isRunning = false;
    }

    public float CurrentTime => currentTime;
}
