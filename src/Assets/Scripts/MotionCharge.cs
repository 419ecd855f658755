/*
 * Charges an object by rubbing. While the chosen wool collider is inside this trigger, each move
 * of at least rubDistance, made at least rubCooldown after the last charge, adds one charge. Each
 * charge updates the count text, plays friction audio and raises OnCharge. Reaching maxCharge
 * locks the charged state, lights the material's emission and raises OnCharged, until ResetCharge
 * clears it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class MotionCharge : MonoBehaviour
{
    [Header("Charging")]
    public int maxCharge = 10;
    public int currentCharge = 0;
    public bool chargedState = false;

    [Header("UI")]
    public TextMeshProUGUI chargeText;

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

    bool rubbing = false;
    Vector3 lastPosition;
    float lastRubTime = 0f;

    Color originalEmissionColor;

    void Start()
    {
        if (targetRenderer == null)
        {
            Debug.LogError("Target Renderer not assigned!");
            return;
        }

        // Renderer.material gives this renderer its own material instance, so emission changes do
        // not affect other objects sharing the material.
        mat = targetRenderer.material;

        // The authored emission colour is saved before emission is turned off, so SetEmission can
        // restore it.
        originalEmissionColor = mat.GetColor("_EmissionColor");

        mat.DisableKeyword("_EMISSION");

        UpdateChargeText();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other == woolCollider)
        {
            rubbing = true;
            // Distance is measured from where the wool entered, so the first charge needs a full
            // rubDistance of movement.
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
        if (!rubbing || chargedState) return;

        // Example: with 0.02 and 0.1, wool moved 3 cm only 0.05 s after the last charge waits
        // until 0.1 s has passed, then charges.
        if (Vector3.Distance(lastPosition, woolCollider.transform.position) >= rubDistance &&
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

        UpdateChargeText();

        if (frictionAudio) frictionAudio.Play();

        OnCharge.Invoke();

        // Clamping keeps the count at maxCharge even if maxCharge is set at or below the current
        // count.
        if (currentCharge >= maxCharge)
        {
            currentCharge = maxCharge;
            chargedState = true;

            UpdateChargeText();
            SetEmission(true);

            OnCharged.Invoke();
        }
    }

    void SetEmission(bool on)
    {
        if (mat == null) return;

        if (on)
        {
            mat.EnableKeyword("_EMISSION");
            mat.SetColor("_EmissionColor", originalEmissionColor);
        }
        else
        {
            mat.DisableKeyword("_EMISSION");
        }
    }

    void UpdateChargeText()
    {
        if (chargeText != null)
            chargeText.text = currentCharge.ToString();
    }

    [ContextMenu("Reset Charge")]
    public void ResetCharge()
    {
        currentCharge = 0;
        chargedState = false;

        UpdateChargeText();
        SetEmission(false);
    }

}
