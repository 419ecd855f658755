/*
 * Counts rubbing strokes from one wool collider and tints a renderer's material from a start color
 * toward an end color as the count rises. Trigger enter and exit turn a rubbing flag on and off.
 * While the flag is set, Update measures how far the wool has moved since the last counted stroke
 * and calls ChargeOnce once both the distance and the cooldown are met. ChargeOnce raises the
 * count, plays audio, fires OnCharge and recolors. At maxCharge it latches chargedState, and
 * Update stops counting until ResetCharge clears it.
 */
using UnityEngine;
using UnityEngine.Events;

public class ColorChangeByMovement : MonoBehaviour
{
    public int currentCharge = 0;
    public bool chargedState = false;

    [Header("Charging")]
    public int maxCharge = 10;

    [Header("Color")]
    public Renderer targetRenderer;
    public string colorProperty = "_BaseColor";
    public Color startColor = Color.white;
    public Color endColor = Color.red;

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
    bool rubbing;
    Vector3 lastPosition;
    float lastRubTime;

    void Start()
    {
        if (targetRenderer != null)
        {
            // Renderer.material gives this renderer its own material instance, so the color
            // changes affect only this object.
            mat = targetRenderer.material;

            if (mat.HasProperty(colorProperty))
                mat.SetColor(colorProperty, startColor);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other == woolCollider)
        {
            rubbing = true;
            // Recording the entry position makes the first stroke measure from where the wool
            // entered, not from an older position.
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
            woolCollider.transform.position
        );

        // lastPosition moves only when a stroke counts, so moves too short to count are still
        // measured from the same point next frame. With the defaults, a 0.03 move counts only if
        // at least 0.1 s has passed since the last stroke.
        if (moved >= rubDistance &&
            Time.time - lastRubTime >= rubCooldown)
        {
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

        UpdateColor();

        if (currentCharge >= maxCharge)
        {
            currentCharge = maxCharge;
            chargedState = true;
            OnCharged.Invoke();
        }
    }

    void UpdateColor()
    {
        if (mat == null)
            return;

        // Example: currentCharge 4 with maxCharge 10 gives t = 0.4, a color 40% of the way from
        // startColor to endColor.
        float t = (float)currentCharge / maxCharge;

        t = Mathf.Clamp01(t);

        Color blended = Color.Lerp(
            startColor,
            endColor,
            t
        );

        mat.SetColor(colorProperty, blended);
    }

    [ContextMenu("Reset Charge")]
    public void ResetCharge()
    {
        currentCharge = 0;
        chargedState = false;

        if (mat != null)
            mat.SetColor(colorProperty, startColor);
    }
}
