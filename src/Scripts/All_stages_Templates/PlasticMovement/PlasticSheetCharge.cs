/*
 * Counts rubbing strokes from a wool collider on a plastic sheet and, at maxCharge, ramps the
 * material's emission color up to a fixed brightness. Trigger enter and exit turn a rubbing flag
 * on and off. Update counts a stroke once the wool has moved rubDistance from the last counted
 * position and rubCooldown seconds have passed. ChargeOnce plays audio and fires OnCharge; at the
 * cap it latches chargedState, starts GlowRoutine and fires OnCharged. ResetCharge stops the glow
 * and restores the emission color saved at Start and startIntensity.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class PlasticSheetCharge : MonoBehaviour
{
    public int currentCharge = 0;
    public bool chargedState = false;

    [Header("Charging")]
    public int maxCharge = 10;
    public float glowSpeed = 15f;
    public float startIntensity = -10f;
    public float endIntensity = 10f;
    public string emissionProperty = "_EmissionIntensity";

    [Header("Glow")]
    public Renderer targetRenderer;

    [Header("Rub Detection")]
    public Collider woolCollider;
    public float rubDistance = 0.02f;
    public float rubCooldown = 0.1f;

    [Header("Audio")]
    public AudioSource frictionAudio;

    [Header("Events")]
    public UnityEvent OnCharge;
    public UnityEvent OnCharged;

    Material mat;
    Color baseEmissionColor;
    bool rubbing;
    Vector3 lastPosition;
    float lastRubTime;

    void Start()
    {
        if (targetRenderer != null)
        {
            // Renderer.material creates an instance for this renderer, so the glow changes only
            // this sheet.
            mat = targetRenderer.material;
            // Saved so ResetCharge can restore the emission color after GlowRoutine has scaled it.
            baseEmissionColor = mat.GetColor("_EmissionColor");

            if (mat.HasProperty(emissionProperty))
                mat.SetFloat(emissionProperty, startIntensity);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Entered: " + other.name);

        if (other == woolCollider)
        {
            rubbing = true;
            lastPosition = woolCollider.transform.position;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other == woolCollider)
            rubbing = false;
    }

    void Update()
    {
        if (!rubbing || chargedState)
            return;

        float moved = Vector3.Distance(
            lastPosition,
            woolCollider.transform.position);
        Debug.Log("Moved: " + moved);

        // With the defaults, at most one stroke counts per 0.1 s, and each needs 0.02 units of
        // travel from the last counted point. Shorter moves keep measuring from that same point.
        if (moved >= rubDistance && Time.time - lastRubTime >= rubCooldown)
        {
            Debug.Log("Charge!");
            lastPosition = woolCollider.transform.position;
            lastRubTime = Time.time;

            ChargeOnce();
        }
    }

    void ChargeOnce()
    {
        currentCharge++;

        if (frictionAudio)
            frictionAudio.Play();

        OnCharge.Invoke();

        if (currentCharge >= maxCharge)
        {
            currentCharge = maxCharge;
            chargedState = true;
            // Stopping coroutines first ensures only one glow ramp runs.
            StopAllCoroutines();
            StartCoroutine(GlowRoutine());
            OnCharged.Invoke();
        }
    }
    IEnumerator GlowRoutine()
    {
        if (mat == null)
            yield break;

        // Enables the emission keyword so shaders that switch emission on it show the color set
        // below.
        mat.EnableKeyword("_EMISSION");

        Color emissionColor = mat.GetColor("_EmissionColor");

        // normalize to pure hue
        Color normalizedColor =
            emissionColor.maxColorComponent > 0
            ? emissionColor / emissionColor.maxColorComponent
            : emissionColor;

        float intensity = 0f;

        // Example: glowSpeed 15 raises intensity by 15 per second, so reaching 10 takes about 0.67
        // s. The last frame may overshoot, so the assignment after the loop sets exactly 10 times
        // the normalized color.
        while (intensity < 10f)
        {
            intensity += glowSpeed * Time.deltaTime;

            mat.SetColor(
                "_EmissionColor",
                normalizedColor * intensity
            );

            yield return null;
        }

        mat.SetColor(
            "_EmissionColor",
            normalizedColor * 10f
        );
    }

    [ContextMenu("Reset Charge")]
    public void ResetCharge()
    {
        StopAllCoroutines();
        currentCharge = 0;
        chargedState = false;

        if (mat)
            mat.SetColor("_EmissionColor", baseEmissionColor);

        if (mat && mat.HasProperty(emissionProperty))
            mat.SetFloat(emissionProperty, startIntensity);
    }
}
