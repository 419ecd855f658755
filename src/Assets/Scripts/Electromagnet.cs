/*
 * Pulls rigidbodies whose object names contain "metal" onto this magnet. The active mode sets the
 * pull speed and a cap on held objects. Trigger callbacks collect candidates. While a mode is set,
 * FixedUpdate adopts them up to the cap, parents them here, slides them in and freezes them as
 * kinematic once they are within stoppingDistance. Every mode switch, reset and slider change
 * first calls TurnOff, releasing everything, then waits before setting the mode. A slider mode
 * offsets force and cap from a base. It raises a one-time event once an extra object has been
 * turned away at the cap in each of three slider states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Settings for one mode. FixedUpdate uses attractForce as a travel speed in units per second, and
/// maxObjects caps how many bodies are held.
/// </summary>
[Serializable]
public class MagnetMode
{
    public string modeName = "Mode";
    public float attractForce = 5f;
    public int maxObjects = 5;
    public UnityEvent OnActivated = new UnityEvent();
    public UnityEvent OnMaxAttached = new UnityEvent();
}

public class Electromagnet : MonoBehaviour
{
    [Header("Modes")]
    public List<MagnetMode> modes = new List<MagnetMode>();
    private MagnetMode currentMode;
    /// <summary>
    /// -1 means no mode is set; -2 marks the slider mode.
    /// </summary>
    private int currentModeIndex = -1;

    [Header("Reset Indicator")]
    public GameObject resetIndicator;

    [SerializeField]
    [Header("Attraction Settings")]
    private float attractionRadius = 0.3f;
    [SerializeField]
    private float stoppingDistance = 0.08f;

    [Header("UI")]
    public TextMeshProUGUI attractedCountText;

    /// <summary>
    /// ActivateSliderMode creates this if it is unassigned; OnSliderChanged rewrites its force and
    /// cap.
    /// </summary>
    public MagnetMode sliderMode;
    [Header("Slider Mode")]
    public float sliderMinForce = 1f;
    public float sliderMaxForce = 20f;
    public int sliderMinObjects = 1;
    public int sliderMaxObjects = 8;
    public bool sliderUsesCurrentModeBounds;
    private bool sliderModeActive = false;
    private float pendingSliderValue;

    [Header("Reset")]
    public float resetDelay = 2f;
    public BoxCollider resetBoxCollider;

    /// <summary>
    /// attractedObjects are held by the magnet, and snappedObjects is the subset that has arrived
    /// and turned kinematic. objectsInRange lists metal bodies the trigger has reported.
    /// </summary>
    private List<Rigidbody> attractedObjects = new List<Rigidbody>();
    private List<Rigidbody> objectsInRange = new List<Rigidbody>();
    private HashSet<Rigidbody> snappedObjects = new HashSet<Rigidbody>();

    [Header("Events")]
    public UnityEvent OnMagnetEnabled;
    public UnityEvent OnMagnetDisabled;
    public UnityEvent OnObjectAttracted;
    public UnityEvent OnObjectReleased;
    public UnityEvent OnMaxAttractionsReached;
    [Header("Slider Completion Event")]
    public UnityEvent OnSliderAllStatesCompleted;
    private bool sliderEventFired;
    /// <summary>
    /// One flag per slider state 0, 1 and 2; sliderLastState starts at 1, the middle state.
    /// </summary>
    private bool[] sliderStateCompleted = new bool[3];
    private int sliderLastState = 1;
    private float baseForce;
    private int baseMaxObjects;

    public void SetMode(int index)
    {
        if (index < 0 || index >= modes.Count)
        {
            Debug.LogError($"Electromagnet: mode index {index} out of range.");
            return;
        }

        StartCoroutine(SetModeRoutine(index));
    }

    private IEnumerator SetModeRoutine(int index)
    {
        int previousMode = currentModeIndex;

        // With currentMode null, FixedUpdate adopts nothing while the routine waits.
        TurnOff();

        // ❌ تعطيل المؤشر والبوكس أثناء الانتظار
        if (resetIndicator != null) resetIndicator.SetActive(false);
        if (resetBoxCollider != null) resetBoxCollider.enabled = false;

        yield return new WaitForSeconds(resetDelay);

        // ✅ إعادة تفعيل البوكس بعد الانتظار
        if (resetBoxCollider != null) resetBoxCollider.enabled = true;

        currentModeIndex = index;
        currentMode = modes[index];

        // Enforce new mode's max
        if (previousMode >= 0 && attractedObjects.Count > currentMode.maxObjects)
        {
            // Example: with 7 held under a new cap of 5, 2 are released, each picked at random
            // among those still held.
            int excess = attractedObjects.Count - currentMode.maxObjects;
            for (int i = 0; i < excess; i++)
            {
                int idx = UnityEngine.Random.Range(0, attractedObjects.Count);
                Rigidbody rb = attractedObjects[idx];
                // A released body is unparented and left non-kinematic with no gravity or
                // velocity, so it hangs where it was until something moves it.
                rb.transform.SetParent(null);
                rb.isKinematic = false;
                rb.useGravity = false;
                rb.velocity = Vector3.zero;
                SetRepositionActive(rb, true);
                snappedObjects.Remove(rb);
                attractedObjects.RemoveAt(idx);
                OnObjectReleased.Invoke();
            }
            UpdateUI();
        }

        currentMode.OnActivated.Invoke();
        OnMagnetEnabled.Invoke();
        UpdateUI();

        // ✅ تفعيل المؤشر بعد الانتظار
        if (resetIndicator != null) resetIndicator.SetActive(true);

    }
    public void TurnOff()
    {
        // The mode is cleared before release, and TurnOff begins every mode switch, reset and
        // slider refresh.
        currentMode = null;
        currentModeIndex = -1;
        ReleaseAll();
        OnMagnetDisabled.Invoke();
        UpdateUI();
    }

    [ContextMenu("Reset Magnet")]
    public void ResetMagnet()
    {
        StartCoroutine(ResetRoutine());
    }

    private IEnumerator ResetRoutine()
    {
        // The index is read before TurnOff clears it.
        int previousIndex = currentModeIndex;
        bool wasSliderMode = sliderModeActive;

        TurnOff();

        // تعطيل الإندكيتور أثناء الريسيت
        if (resetIndicator != null) resetIndicator.SetActive(false);

        // After one second the previous mode is re-entered through its normal path, which adds its
        // own wait. A slider re-entry finds currentMode null, so it takes its base from the slider
        // minimums. If no mode was set, the magnet stays off.
        yield return new WaitForSeconds(1f);

        // ✅ تفعيل الإندكيتور بعد الريسيت
        if (wasSliderMode) ActivateSliderMode();
        else if (previousIndex >= 0) SetMode(previousIndex);

        if (resetIndicator != null) resetIndicator.SetActive(true);

    }
    private void OnTriggerEnter(Collider other)
    {
        if (!IsMetal(other)) return;
        Rigidbody rb = other.attachedRigidbody;
        // The Contains check keeps a body with several metal colliders from being listed twice.
        if (rb == null || objectsInRange.Contains(rb)) return;
        objectsInRange.Add(rb);
    }

    private void OnTriggerExit(Collider other)
    {
        if (!IsMetal(other)) return;
        Rigidbody rb = other.attachedRigidbody;
        if (rb == null) return;
        // Any one collider leaving drops the body, even if another of its colliders is still
        // inside.
        objectsInRange.Remove(rb);
    }

    private bool IsMetal(Collider other)
    {
        // Case-insensitive name match: "MetalBall" and "scrap_metal" both qualify.
        return other.gameObject.name.ToLower().Contains("metal");
    }

    private void FixedUpdate()
    {
        if (currentMode == null) return;

        // Attract new objects
        foreach (Rigidbody rb in objectsInRange)
        {
            if (rb == null || attractedObjects.Contains(rb)) continue;
            // At the cap, OnMaxAttractionsReached fires for each extra candidate on every physics
            // step it stays in range.
            if (attractedObjects.Count >= currentMode.maxObjects)
            {
                OnMaxAttractionsReached.Invoke();

                // Check slider completion
                if (sliderModeActive && currentMode == sliderMode)
                {
                    // Marks the selected slider state as done. Nothing here clears
                    // sliderEventFired, so the all-states event fires at most once per component.
                    sliderStateCompleted[sliderLastState] = true;
                    if (!sliderEventFired &&
                        sliderStateCompleted[0] &&
                        sliderStateCompleted[1] &&
                        sliderStateCompleted[2])
                    {
                        sliderEventFired = true;
                        OnSliderAllStatesCompleted.Invoke();
                    }
                }
                continue;
            }

            attractedObjects.Add(rb);
            rb.useGravity = false;
            rb.velocity = Vector3.zero;
            rb.isKinematic = false;
            // Parenting makes held bodies move with the magnet once they are snapped and
            // kinematic.
            rb.transform.SetParent(transform);
            snappedObjects.Remove(rb);
            SetRepositionActive(rb, false);
            OnObjectAttracted.Invoke();
            UpdateUI();

            // OnMaxAttached fires on the step the count reaches the cap.
            if (attractedObjects.Count >= currentMode.maxObjects)
                currentMode.OnMaxAttached.Invoke();
        }

        // Pull & snap
        foreach (Rigidbody rb in attractedObjects)
        {
            if (rb == null || snappedObjects.Contains(rb)) continue;
            float distance = Vector3.Distance(transform.position, rb.position);
            // Example: attractForce 5 with a 0.02 s fixed step moves a body at most 0.1 units per
            // step. Zeroing velocity keeps physics from adding its own drift.
            if (distance > stoppingDistance)
            {
                rb.velocity = Vector3.zero;
                rb.MovePosition(Vector3.MoveTowards(rb.position, transform.position, currentMode.attractForce * Time.fixedDeltaTime));
            }
            else
            {
                // Arrived bodies are frozen as kinematic and skipped on later steps.
                rb.velocity = Vector3.zero;
                rb.isKinematic = true;
                snappedObjects.Add(rb);
            }
        }

        // Destroyed bodies are pruned after the loops, since removing from a list during its own
        // foreach would throw.
        attractedObjects.RemoveAll(rb => rb == null);
        objectsInRange.RemoveAll(rb => rb == null);
    }
    public void ActivateSliderMode()
    {
        sliderModeActive = true;
        if (sliderMode == null) sliderMode = new MagnetMode();
        // The base comes from the running mode if there is one, else from the slider minimums;
        // slider state 1 restores it.
        if (currentMode != null)
        {
            baseForce = currentMode.attractForce;
            baseMaxObjects = currentMode.maxObjects;
        }
        else
        {
            baseForce = sliderMinForce;
            baseMaxObjects = sliderMinObjects;
        }
        StartCoroutine(SliderModeRoutine());
    }

    private IEnumerator SliderModeRoutine()
    {
        TurnOff();

        // -2 marks the slider as selected while currentMode stays null through the wait.
        currentModeIndex = -2;

        // Disable indicator and box during wait

        if (resetIndicator != null) resetIndicator.SetActive(false);
        if (resetBoxCollider != null) resetBoxCollider.enabled = false;

        yield return new WaitForSeconds(resetDelay);

        // Re-enable box then indicator
        if (resetBoxCollider != null) resetBoxCollider.enabled = true;
        currentMode = sliderMode;
        sliderMode.OnActivated.Invoke();
        OnMagnetEnabled.Invoke();
        UpdateUI();

        if (resetIndicator != null) resetIndicator.SetActive(true);

    }

    // يُستدعى من الـ Slider
    public void OnSliderChanged(float value)
    {
        if (!sliderModeActive || currentMode != sliderMode) return;

        // The value is rounded to a state. State 0 subtracts the full force and object ranges from
        // the base, floored at 0 force and 1 object; 1 restores the base; 2 adds the ranges. Other
        // values change nothing but still refresh. Example: base 5 and 3 with default ranges 19
        // and 7 gives 0 and 1 in state 0, and 24 and 10 in state 2.
        int state = Mathf.RoundToInt(value);
        sliderLastState = state;

        float forceRange = sliderMaxForce - sliderMinForce;
        int objectRange = sliderMaxObjects - sliderMinObjects;

        switch (state)
        {
            case 0:
                sliderMode.attractForce = Mathf.Max(0f, baseForce - forceRange);
                sliderMode.maxObjects = Mathf.Max(1, baseMaxObjects - objectRange);
                break;
            case 1:
                sliderMode.attractForce = baseForce;
                sliderMode.maxObjects = baseMaxObjects;
                break;
            case 2:
                sliderMode.attractForce = baseForce + forceRange;
                sliderMode.maxObjects = baseMaxObjects + objectRange;
                break;
        }

        // Each change restarts the refresh, so rapid slider moves re-enable the magnet one second
        // after the last one.
        if (sliderResetRoutine != null) StopCoroutine(sliderResetRoutine);
        sliderResetRoutine = StartCoroutine(RefreshSliderMode());
    }

    private Coroutine sliderResetRoutine;
    private IEnumerator RefreshSliderMode()
    {
        TurnOff();

        if (resetIndicator != null) resetIndicator.SetActive(false);
        yield return new WaitForSeconds(1f);
        currentModeIndex = -2;
        currentMode = sliderMode;
        sliderMode.OnActivated.Invoke();
        OnMagnetEnabled.Invoke();
        UpdateUI();

        if (resetIndicator != null) resetIndicator.SetActive(true);


    }
    public void DeactivateSliderMode()
    {
        sliderModeActive = false;
        TurnOff();
    }
    public void GetMax()
    {
        Debug.Log(GetActiveMaxObjects());
    }

    private void SetRepositionActive(Rigidbody rb, bool active)
    {
        var repo = rb.GetComponent<RepostionObject>();
        if (repo != null) repo.activeRepostion = active;
    }
    private void UpdateUI()
    {
        if (attractedCountText != null)
            attractedCountText.text = attractedObjects.Count.ToString();
    }

    private int GetActiveMaxObjects()
    {
        if (sliderModeActive && currentMode == sliderMode)
            return sliderMode.maxObjects;
        if (currentMode != null) return currentMode.maxObjects;
        return 0;
    }
    // الريفريش الخاص بالـ Slider فقط
    public void ResetCurrentSliderMode()
    {
        // Acts only while the slider mode is live, not during its activation wait.
        if (!sliderModeActive || currentMode != sliderMode) return;
        StartCoroutine(RefreshSliderMode());
    }
    private void ReleaseAll()
    {
        foreach (Rigidbody rb in attractedObjects)
        {
            // Each body is left in the same released state as in the excess case. Clearing
            // objectsInRange too means bodies still inside the trigger are not adopted again until
            // they re-enter it.
            if (rb == null) continue;
            rb.transform.SetParent(null);
            rb.isKinematic = false;
            rb.velocity = Vector3.zero;
            rb.useGravity = false;
            SetRepositionActive(rb, true);
            OnObjectReleased.Invoke();
        }
        attractedObjects.Clear();
        snappedObjects.Clear();
        objectsInRange.Clear();
        UpdateUI();
    }
}
