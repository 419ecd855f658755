/*
 * Fades one material slot of a renderer from its current color to targetColor over fadeDuration
 * seconds, then fires onFadeComplete. StartFade stops any fade still running, so a new fade starts
 * from whatever color the previous one had reached.
 */
using UnityEngine;
using UnityEngine.Events;

public class MaterialColorChange : MonoBehaviour
{
    [Header("Material")]
    public Renderer targetRenderer;
    public int materialIndex = 0;

    [Header("Fade Settings")]
    public Color targetColor = Color.blue;
    public float fadeDuration = 3f;

    [Header("Events")]
    public UnityEvent onFadeComplete;

    Coroutine fadeRoutine;

    public void StartFade()
    {
        if (targetRenderer == null)
            return;

        if (fadeRoutine != null)
            StopCoroutine(fadeRoutine);

        fadeRoutine = StartCoroutine(FadeColor());
    }

    System.Collections.IEnumerator FadeColor()
    {
        // materialIndex must be within the renderer's material count.
        Material mat = targetRenderer.materials[materialIndex];

        Color startColor = mat.color;

        float timer = 0f;

        while (timer < fadeDuration)
        {
            timer += Time.deltaTime;

            // t can pass 1 on the last frame; Color.Lerp clamps it, and the assignment after the
            // loop sets the exact target.
            float t = timer / fadeDuration;

            mat.color = Color.Lerp(startColor, targetColor, t);

            yield return null;
        }

        mat.color = targetColor;

        onFadeComplete.Invoke();
    }
}
