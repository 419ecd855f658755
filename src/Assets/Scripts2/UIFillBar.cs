/*
 * Animates fillImage.fillAmount from 0 to 1 over fillDuration seconds in a coroutine. StartFill
 * restarts from 0, ResetFill stops the coroutine and empties the bar, and Awake empties it at
 * start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIFillBar : MonoBehaviour
{
    [SerializeField]
    private Image fillImage;

    [SerializeField]
    private float fillDuration = 3f;

    private Coroutine fillRoutine;

    private void Awake()
    {
        ResetFill();
    }

    public void SetFillDuration(float seconds)
    {
        // The 0.01-second floor keeps the division in FillRoutine away from zero, so
        // SetFillDuration(0) becomes 0.01.
        fillDuration = Mathf.Max(0.01f, seconds);
    }

    public void StartFill()
    {
        if (fillRoutine != null)
        {
            StopCoroutine(fillRoutine);
        }

        fillRoutine = StartCoroutine(FillRoutine());
    }

    public void ResetFill()
    {
        if (fillRoutine != null)
        {
            StopCoroutine(fillRoutine);
            fillRoutine = null;
        }

        fillImage.fillAmount = 0f;
    }

    private IEnumerator FillRoutine()
    {
        float timer = 0f;
        fillImage.fillAmount = 0f;

        while (timer < fillDuration)
        {
            timer += Time.deltaTime;
            fillImage.fillAmount = timer / fillDuration;
            yield return null;
        }

        fillImage.fillAmount = 1f;
        fillRoutine = null;
    }
}
