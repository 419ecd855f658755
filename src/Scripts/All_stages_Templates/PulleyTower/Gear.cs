/*
 * Rotates a gear about a local axis and passes each rotation down a chain of connected gears,
 * scaled by the tooth ratio and reversed in direction. Rotate and RotateBy check canRotate when
 * called, and continuous rotation checks it every frame. Prepare sets the flag after snapping the
 * gear to currentposition, and Unprepare clears it. A connected gear receives motion only while
 * its own flag is set. RotateBy spreads a turn over rotationDuration. Continuous rotation fires
 * OnRotationTargetReached each time rotationsToTriggerEvent full turns accumulate.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class Gear : MonoBehaviour
{
    [Header("Settings")]
    public int teethCount = 20;
    public Vector3 rotationAxis = Vector3.forward;
    public Transform currentposition;

    [Header("Rotation")]
    public float rotationDuration = 1f;

    [Header("State")]
    [SerializeField] private bool canRotate = false;
    /// <summary>
    /// ConnectTo sets only this side of the link, so motion flows from this gear to the connected
    /// one.
    /// </summary>
    [SerializeField] private Gear connectedGear;

    [Header("Continuous Rotation")]
    public float continuousRotationSpeed = 90f;
    public int rotationsToTriggerEvent = 5;

    public UnityEvent OnContinuousRotationStarted;
    public UnityEvent OnContinuousRotationStopped;
    public UnityEvent OnRotationTargetReached;

    private bool isContinuouslyRotating = false;
    private float accumulatedRotation = 0f;

    [Header("Events")]
    public UnityEvent OnPrepared;
    public UnityEvent OnConnected;
    public UnityEvent OnDisconnected;
    public UnityEvent<float> OnRotated;

    Coroutine rotationRoutine;
    void Update()
    {
        if (canRotate)
        {
            // While prepared, the gear copies currentposition's local position every frame, even
            // when it is not rotating.
            transform.localPosition = currentposition.transform.localPosition;

        }

        if (!isContinuouslyRotating || !canRotate)
            return;

        float degreesThisFrame = continuousRotationSpeed * Time.deltaTime;

        RotateInternal(degreesThisFrame);

        accumulatedRotation += Mathf.Abs(degreesThisFrame);

        // Example: 5 turns at 90 degrees per second need 1800 degrees, so the event fires every 20
        // seconds. The counter then restarts at zero, dropping any overshoot. Abs makes negative
        // speeds count too.
        if (accumulatedRotation >= rotationsToTriggerEvent * 360f)
        {
            accumulatedRotation = 0f;
            OnRotationTargetReached?.Invoke();
        }
    }

    // =========================
    // 🔹 PUBLIC API
    // =========================

    public void Prepare()
    {
        transform.localPosition = currentposition.transform.localPosition;
        canRotate = true;
        OnPrepared?.Invoke();
    }

    public void Unprepare()
    {
        canRotate = false;
    }

    public void ConnectTo(Gear gear)
    {
        connectedGear = gear;
        OnConnected?.Invoke();
    }

    public void Fixposition()
    {
        transform.localPosition = currentposition.transform.localPosition;
    }
    public void Disconnect()
    {
        connectedGear = null;
        OnDisconnected?.Invoke();
    }

    public void Rotate(float degrees)
    {
        if (!canRotate) return;

        RotateInternal(degrees);
    }

    void RotateInternal(float degrees)
    {
        transform.Rotate(rotationAxis, degrees, Space.Self);
        OnRotated?.Invoke(degrees);

        if (connectedGear == null || !connectedGear.canRotate)
            return;

        // Example: a 20-tooth gear turning 30 degrees drives a 10-tooth gear by -(20/10) × 30 =
        // -60 degrees. The smaller gear turns twice as far, in the opposite direction.
        float inverseRatio = (float)teethCount / connectedGear.teethCount;

        connectedGear.RotateFromParent(-degrees * inverseRatio);
    }


    // =========================
    // 🔹 INTERNAL ROTATION
    // =========================

    void RotateFromParent(float degrees)
    {
        // This mirrors RotateInternal but is reached only from a driving gear, which has already
        // checked this gear's canRotate before calling.
        transform.Rotate(rotationAxis, degrees, Space.Self);
        OnRotated?.Invoke(degrees);

        if (connectedGear == null || !connectedGear.canRotate)
            return;

        float inverseRatio = (float)teethCount / connectedGear.teethCount;

        connectedGear.RotateFromParent(-degrees * inverseRatio);
    }

    IEnumerator RotateRoutine(float totalDegrees)
    {
        float rotated = 0f;

        // Each frame moves |totalDegrees| / rotationDuration × deltaTime, and the last step is
        // trimmed so the total is exact. Example: 90 degrees over 1 s at 60 fps moves 1.5 degrees
        // per frame. A total of 0 exits at once.
        while (rotated < Mathf.Abs(totalDegrees))
        {
            float step = (Mathf.Abs(totalDegrees) / rotationDuration) * Time.deltaTime;

            if (rotated + step > Mathf.Abs(totalDegrees))
                step = Mathf.Abs(totalDegrees) - rotated;

            rotated += step;

            float signedStep = Mathf.Sign(totalDegrees) * step;

            RotateInternal(signedStep);

            yield return null;
        }

        rotationRoutine = null;
    }


    // =========================
    // 🔹 EXTRA (OPTIONAL)
    // =========================

    public void Rotate90()
    {
        RotateBy(90f);
    }
    public void Rotate180()
    {
        RotateBy(180f);
    }
    public void Rotate360()
    {
        RotateBy(360f);
    }
    public void RotateBy(float degrees)
    {
        if (!canRotate) return;

        // A new RotateBy cancels the running one, so the old turn's remaining degrees are dropped
        // rather than added.
        if (rotationRoutine != null)
            StopCoroutine(rotationRoutine);

        rotationRoutine = StartCoroutine(RotateRoutine(degrees));
    }

    public void StartContinuousRotation()
    {
        accumulatedRotation = 0f;
        // Resetting the count makes each start measure its turns from zero; StopContinuousRotation
        // leaves the count as it is.
        isContinuouslyRotating = true;
        OnContinuousRotationStarted?.Invoke();
    }

    public void StopContinuousRotation()
    {
        isContinuouslyRotating = false;
        OnContinuousRotationStopped?.Invoke();
    }

    public void SetContinuousRotationSpeed(float speed)
    {
        continuousRotationSpeed = speed;
    }
}
