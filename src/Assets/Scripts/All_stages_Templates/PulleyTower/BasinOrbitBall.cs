/*
 * Moves this object around a center point on a horizontal circle for one timed revolution, then
 * fires onOrbitComplete. StartOrbit computes the angular speed from orbitTime, places the object
 * at the current angle and sets the orbiting flag. Update advances the angle by speed times frame
 * time and repositions the object on the circle. It can also turn the object to face along the
 * tangent, and it clears the flag once elapsed time reaches orbitTime. Radius and center are read
 * every frame, but speed is fixed at StartOrbit.
 */
using UnityEngine;
using UnityEngine.Events;

public class BasinOrbitBall : MonoBehaviour
{
    [Header("Orbit")]
    public Transform orbitCenter;
    [Tooltip("Distance from center to edge of basin")]
    public float orbitRadius = 0.5f;

    [Tooltip("Time for one complete revolution")]
    public float orbitTime = 3f;

    [Header("Options")]
    public bool faceMovementDirection = true;

    [Header("Events")]
    public UnityEvent onOrbitComplete;

    bool isOrbiting = false;
    /// <summary>
    /// The angle is in radians. StartOrbit does not reset it, so a new orbit continues from where
    /// the last one stopped unless SetStartAngle is called first.
    /// </summary>
    float currentAngle = 0f;

    float elapsedTime;
    float angularSpeed;

    void Update()
    {
        if (!isOrbiting || orbitCenter == null)
            return;

        elapsedTime += Time.deltaTime;

        // Example: orbitTime 3 gives angularSpeed 2π/3 ≈ 2.09 rad/s, so after 3 seconds the angle
        // has advanced exactly one full turn.
        currentAngle += angularSpeed * Time.deltaTime;

        Vector3 targetPosition =
            orbitCenter.position +
            new Vector3(
                Mathf.Cos(currentAngle),
                0,
                Mathf.Sin(currentAngle)
            ) * orbitRadius;

        transform.position = targetPosition;

        if (faceMovementDirection)
        {
            // (-sin, cos) is the derivative of (cos, sin), the tangent pointing the way the angle
            // increases.
            Vector3 direction =
                new Vector3(
                    -Mathf.Sin(currentAngle),
                    0,
                    Mathf.Cos(currentAngle)
                );

            if (direction.sqrMagnitude > 0.001f)
                transform.forward = direction.normalized;
        }

        // Orbit complete when time finished
        if (elapsedTime >= orbitTime)
        {
            isOrbiting = false;
            onOrbitComplete.Invoke();
        }
    }

    public void StartOrbit()
    {
        if (orbitCenter == null)
            return;

        elapsedTime = 0f;

        // Speed is computed only here, so calling SetOrbitTime during a running orbit changes when
        // it completes but not how fast it turns.
        angularSpeed = (2f * Mathf.PI) / orbitTime;

        Vector3 targetPosition =
            orbitCenter.position +
            new Vector3(
                Mathf.Cos(currentAngle),
                0,
                Mathf.Sin(currentAngle)
            ) * orbitRadius;

        // The object snaps to the start point before the flag is set, so the first orbiting frame
        // does not jump from wherever it was.
        transform.position = targetPosition;

        isOrbiting = true;
    }

    public void StopOrbit()
    {
        isOrbiting = false;
    }

    public void SetOrbitRadius(float radius)
    {
        orbitRadius = radius;
    }

    public void SetOrbitTime(float time)
    {
        orbitTime = time;
    }

    public void SetOrbitCenter(Transform center)
    {
        orbitCenter = center;
    }

    public void SetOrbit(Transform center, float radius, float time)
    {
        orbitCenter = center;
        orbitRadius = radius;
        orbitTime = time;
    }

    public void SetStartAngle(float degrees)
    {
        // Degrees are converted to radians because Update feeds currentAngle straight into
        // Mathf.Cos and Mathf.Sin.
        currentAngle = degrees * Mathf.Deg2Rad;
    }
    void OnDrawGizmosSelected()
    {
        if (orbitCenter == null)
            return;

        Gizmos.color = Color.yellow;

        // Approximate the circle using line segments
        int segments = 64;

        Vector3 previousPoint =
            orbitCenter.position +
            new Vector3(orbitRadius, 0f, 0f);

        for (int i = 1; i <= segments; i++)
        {
            // Example: with 64 segments, i = 16 gives π/2, a quarter circle. i = 64 gives 2π,
            // which returns to the starting point and closes the loop.
            float angle = (float)i / segments * Mathf.PI * 2f;

            Vector3 point =
                orbitCenter.position +
                new Vector3(
                    Mathf.Cos(angle) * orbitRadius,
                    0f,
                    Mathf.Sin(angle) * orbitRadius
                );

            Gizmos.DrawLine(previousPoint, point);

            previousPoint = point;
        }
    }
}
