/*
 * Moves this object around sun along an ellipse in the XZ plane, at the height it had at Start,
 * and spins it about selfRotationAxis. Update advances orbitProgress, a fraction of one orbit kept
 * in 0..1, and recomputes the position from it. Each wrap past the start counts one orbit, and
 * reaching targetOrbitCount stops the motion and fires onTargetOrbitReached. StartOrbit, StopOrbit
 * and the reset methods control this from outside, and the same ellipse math draws an editor
 * gizmo.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
public class EarthOrbit : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private Transform sun;

    [Header("Orbit Settings")]
    [SerializeField] private float orbitWidth = 5f;
    [SerializeField] private float orbitHeight = 3f;

    // Time in seconds for Earth to complete one full orbit.
    [Tooltip("Time in seconds for Earth to complete one full orbit.")]
    [SerializeField] private float orbitDuration = 30f;

    [Tooltip("Rotates the ellipse around the Sun.")]
    [SerializeField] private float orbitRotation = 0f;

    [Header("Self Rotation")]
    // Earth's self-rotation axis.
    [Tooltip("Earth's self-rotation axis.")]
    [SerializeField] private Vector3 selfRotationAxis = Vector3.up;

    // True: Earth rotates around itself once per orbit.
    [Tooltip("Rotate Earth around itself once per orbit.")]
    [SerializeField] private bool synchronizeSelfRotationWithOrbit = true;

    // Number of complete Earth self-rotations during one orbit.
    [Tooltip("Number of self-rotations per orbit.")]
    [SerializeField] private float selfRotationsPerOrbit = 1f;

    [Tooltip("If enabled, Earth orbits counter-clockwise. If disabled, Earth orbits clockwise.")]
    [SerializeField] private bool orbitCounterClockwise = true;

    [Header("Orbit Counter")]
    [SerializeField] private int targetOrbitCount = 1;
    [SerializeField] private int completedOrbitCount = 0;
    public int CompletedOrbitCount => completedOrbitCount;

    [Header("Control")]
    [SerializeField] private bool playOnStart = false;
    [SerializeField] private bool isOrbiting = false;
    public bool IsOrbiting => isOrbiting;

    [Header("Events")]
    [SerializeField] private UnityEvent onTargetOrbitReached;

    [Header("Orbit Line")]
    [SerializeField] private bool showOrbitGizmo = true;
    [SerializeField] private Color orbitGizmoColor = Color.white;
    [SerializeField] private int gizmoSegments = 100;

    private float orbitProgress = 0f;
    private float previousOrbitProgress = 0f;
    private float earthHeight;

    private void Start()
    {
        if (sun == null)
        {
            Debug.LogError(
                "EarthOrbit: Sun reference is missing.",
                this
            );
            return;
        }
        // The height is captured once, so the orbit stays at this y whatever the sun's height.
        earthHeight = transform.position.y;
        UpdateEarthPosition();

        if (playOnStart)
            StartOrbit();
    }

    private void Update()
    {
        if (!isOrbiting || sun == null)
            return;
        MoveEarth();
        RotateEarth();
    }

    private void MoveEarth()
    {
        if (orbitDuration <= 0f)
            return;

        previousOrbitProgress = orbitProgress;

        float directionMultiplier =
            orbitCounterClockwise ? 1f : -1f;

        // With orbitDuration 30 and a 0.02 s frame, progress changes by 1/1500 per frame. The sign
        // sets the direction of travel.
        orbitProgress +=
            directionMultiplier *
            Time.deltaTime /
            orbitDuration;

        if (orbitProgress >= 1f)
        {
            // Subtracting keeps the overshoot, so the next lap continues from where this frame
            // actually ended instead of jumping back to 0.
            orbitProgress -= 1f;

            // Once the count has reached the target, StartOrbit alone stops again on the next
            // completed lap. ResetOrbitCounter or ResetOrbit starts a fresh count.
            completedOrbitCount++;

            Debug.Log(
                "Earth completed orbit " +
                completedOrbitCount +
                "/" +
                targetOrbitCount,
                this
            );

            // Stop after reaching the target.
            if (completedOrbitCount >= targetOrbitCount)
            {
                isOrbiting = false;
                onTargetOrbitReached?.Invoke();

                Debug.Log(
                    "Earth reached the target of " +
                    targetOrbitCount +
                    " orbit(s).",
                    this
                );
            }
        }
        else if (orbitProgress < 0f)
        {
            orbitProgress += 1f;

            // Going backward from progress 0, the first frame wraps to just under 1 while previous
            // progress is 0, so that start is not counted. Later wraps come from a small positive
            // value and do count.
            if (previousOrbitProgress > 0f)
            {
                completedOrbitCount++;

                Debug.Log(
                    "Earth completed orbit " +
                    completedOrbitCount +
                    "/" +
                    targetOrbitCount,
                    this
                );

                if (completedOrbitCount >= targetOrbitCount)
                {
                    isOrbiting = false;
                    onTargetOrbitReached?.Invoke();

                    Debug.Log(
                        "Earth reached the target of " +
                        targetOrbitCount +
                        " orbit(s).",
                        this
                    );
                }
            }
        }

        UpdateEarthPosition();
    }

    private void UpdateEarthPosition()
    {
        // Before the tilt, progress 0 lands on (orbitWidth, 0) and progress 0.25 on (0,
        // -orbitHeight). The negative sign sets which way increasing progress travels.
        float angle =
            -orbitProgress *
            Mathf.PI *
            2f;

        float x =
            Mathf.Cos(angle) *
            orbitWidth;

        float z =
            Mathf.Sin(angle) *
            orbitHeight;

        float rotationRadians =
            orbitRotation *
            Mathf.Deg2Rad;

        // This is a standard 2D rotation of the offset by orbitRotation degrees; at 90 degrees,
        // (5, 0) becomes (0, 5).
        float rotatedX =
            x * Mathf.Cos(rotationRadians) -
            z * Mathf.Sin(rotationRadians);

        float rotatedZ =
            x * Mathf.Sin(rotationRadians) +
            z * Mathf.Cos(rotationRadians);

        Vector3 sunPosition = sun.position;

        Vector3 newPosition = sunPosition;

        newPosition.x += rotatedX;
        newPosition.z += rotatedZ;

        newPosition.y = earthHeight;

        transform.position = newPosition;
    }
    private void RotateEarth()
    {

        if (orbitDuration <= 0f)
            return;

        float rotationsPerSecond;
        if (synchronizeSelfRotationWithOrbit)
        {
            rotationsPerSecond =
                selfRotationsPerOrbit /
                orbitDuration;
        }
        else
        {
            rotationsPerSecond =
                selfRotationsPerOrbit /
                orbitDuration;
        }

        // Spins per orbit become degrees per second: 1 spin over a 30 s orbit is 12 degrees per
        // second. This is applied as a negative angle about the normalized axis in world space.
        float rotationDegreesPerSecond =
            rotationsPerSecond * 360f;


        transform.Rotate(
            selfRotationAxis.normalized,
            -rotationDegreesPerSecond * Time.deltaTime,
            Space.World
        );
    }

    public void StartOrbit()
    {
        if (sun == null)
        {
            Debug.LogError(
                "EarthOrbit: Sun reference is missing.",
                this
            );
            return;
        }

        // Progress is not reset here, so a stopped orbit resumes where it paused.
        isOrbiting = true;

        Debug.Log(
            "Earth orbit started.",
            this
        );
    }

    public void StopOrbit()
    {
        isOrbiting = false;
    }

    public void ResetOrbit()
    {
        isOrbiting = false;
        orbitProgress = 0f;
        previousOrbitProgress = 0f;
        completedOrbitCount = 0;
        // Moves the object straight back to the progress-0 point instead of waiting for the next
        // Update.
        UpdateEarthPosition();
    }

    public void ResetOrbitCounter()
    {
        completedOrbitCount = 0;
    }

    private void OnDrawGizmos()
    {
        if (!showOrbitGizmo || sun == null)
            return;

        if (gizmoSegments < 4)
            gizmoSegments = 4;

        Gizmos.color = orbitGizmoColor;

        Vector3 previousPoint = GetOrbitPoint(0f);

        // The loop runs to i = gizmoSegments, so the last point is progress 1, which equals
        // progress 0 and closes the ellipse. The sphere marks the start point.
        for (int i = 1; i <= gizmoSegments; i++)
        {
            float progress = (float)i / gizmoSegments;

            Vector3 point = GetOrbitPoint(progress);

            Gizmos.DrawLine(previousPoint, point);
            previousPoint = point;
        }
        Gizmos.DrawSphere(GetOrbitPoint(0f), 0.05f);
    }

    /// <summary>
    /// Uses the same ellipse math as UpdateEarthPosition for any progress value, without moving the
    /// object.
    /// </summary>
    private Vector3 GetOrbitPoint(float progress)
    {
        float angle =
            -progress *
            Mathf.PI *
            2f;

        float x =
            Mathf.Cos(angle) *
            orbitWidth;

        float z =
            Mathf.Sin(angle) *
            orbitHeight;

        float rotationRadians =
            orbitRotation *
            Mathf.Deg2Rad;

        float rotatedX =
            x * Mathf.Cos(rotationRadians) -
            z * Mathf.Sin(rotationRadians);

        float rotatedZ =
            x * Mathf.Sin(rotationRadians) +
            z * Mathf.Cos(rotationRadians);

        Vector3 sunPosition = sun.position;

        Vector3 point = sunPosition;

        point.x += rotatedX;
        point.z += rotatedZ;

        // Outside play mode earthHeight has not been captured yet, so the gizmo follows the
        // object's current height.
        point.y =
            Application.isPlaying
            ? earthHeight
            : transform.position.y;

        return point;
    }

    private void OnValidate()
    {
        orbitWidth = Mathf.Max(0.01f, orbitWidth);
        orbitHeight = Mathf.Max(0.01f, orbitHeight);

        // Keeps the orbitDuration divisor and both radii above zero, and enforces at least one
        // target orbit and four gizmo segments.
        orbitDuration =
            Mathf.Max(0.01f, orbitDuration);

        targetOrbitCount =
            Mathf.Max(1, targetOrbitCount);

        selfRotationsPerOrbit =
            Mathf.Max(0f, selfRotationsPerOrbit);

        gizmoSegments =
            Mathf.Max(4, gizmoSegments);
    }
}
}
