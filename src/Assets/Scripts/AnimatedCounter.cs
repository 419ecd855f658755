/*
 * Shows a number on a text label that counts up from 0 to a target over a set duration. A
 * coroutine started by StartCounter does the counting, and ResetCounter stops it and shows 0.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class AnimatedCounter : MonoBehaviour
{
    [Header("Settings")]
    [SerializeField] private int targetValue = 20;
    [SerializeField] private float countDuration = 3f;

    [Header("References")]
    [SerializeField] private TMP_Text counterText;

    private Coroutine countRoutine;

    private void Awake()
    {
        ResetCounter();
    }

    public void SetTargetValue(int value)
    {
        // Negative targets are clamped to 0.
        targetValue = Mathf.Max(0, value);
    }

    public void SetCountDuration(float duration)
    {
        // A floor of 0.01 seconds keeps the per-frame division by countDuration away from zero.
        countDuration = Mathf.Max(0.01f, duration);
    }

    public void StartCounter()
    {
        // Restarting stops any running count first, so two coroutines never write the text at
        // once.
        if (countRoutine != null)
            StopCoroutine(countRoutine);

        countRoutine = StartCoroutine(CountRoutine());
    }

    public void ResetCounter()
    {
        if (countRoutine != null)
        {
            StopCoroutine(countRoutine);
            countRoutine = null;
        }

        counterText.text = "0";
    }

    private IEnumerator CountRoutine()
    {
        float timer = 0f;

        while (timer < countDuration)
        {
            timer += Time.deltaTime;

            float progress = Mathf.Clamp01(timer / countDuration);
            // Example: with target 20, duration 3 and timer 1.5, progress is 0.5 and the label
            // shows 10.
            int currentValue = Mathf.RoundToInt(Mathf.Lerp(0, targetValue, progress));

            counterText.text = currentValue.ToString();

            yield return null;
        }

        counterText.text = targetValue.ToString();
        countRoutine = null;
    }
}
