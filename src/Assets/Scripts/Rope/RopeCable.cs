/*
 * Simulates a hanging cable as a chain of Verlet particles and draws it with a LineRenderer that
 * is added at startup. The first particle follows this object and the last follows endPoint. Every
 * FixedUpdate moves the free particles by their velocity plus gravity, then pulls neighbours back
 * toward the segment rest length. After SetPendingAnchor and AddPendingAnchor attach a nail, the
 * first chain ends at the nail and a second chain runs from the nail to endPoint. Both chains are
 * then simulated and drawn as one line.
 */
using UnityEngine;

namespace Template
{
public class RopeCable : MonoBehaviour
{
    /// <summary>
    /// One simulated point. A bound point copies its transform each step and the solver never moves
    /// it. A free point keeps its velocity implicitly as the gap between Position and
    /// PreviousPosition.
    /// </summary>
    class CableParticle
    {
        public Vector3 Position;
        public Vector3 PreviousPosition;
        Transform boundTransform;

        public CableParticle(Vector3 initialPosition)
        {
            Position = initialPosition;
            PreviousPosition = initialPosition;
        }

        /// <summary>
        /// Setting both positions to the transform leaves zero implied velocity, so a newly bound
        /// point starts at rest.
        /// </summary>
        public void Bind(Transform t)
        {
            boundTransform = t;
            Position = t.position;
            PreviousPosition = t.position;
        }

        public bool IsFree() => boundTransform == null;

        public void UpdateVerlet(Vector3 gravityDisplacement)
        {
            if (!IsFree())
            {
                Position = boundTransform.position;
                PreviousPosition = boundTransform.position;
                return;
            }

            // A Verlet step, traced on one axis: with Position 1.00, PreviousPosition 0.98 and a
            // gravity displacement of -0.004, the new Position is 1.00 + 0.02 - 0.004 = 1.016.
            var velocity = Position - PreviousPosition;
            PreviousPosition = Position;
            Position += velocity + gravityDisplacement;
        }
    }

    [SerializeField] float cableLength = 0.5f;
    [SerializeField] int totalSegments = 5;
    [SerializeField] float segmentsPerUnit = 2f;
    [SerializeField] float cableWidth = 0.1f;
    [SerializeField] int verletIterations = 1;
    [SerializeField] int solverIterations = 1;
    [SerializeField] float stiffness = 1f;
    [SerializeField] public Transform endPoint;
    [SerializeField] Material cableMaterial;

    int segments;
    LineRenderer line;
    CableParticle[] points;

    Transform nailTransform;
    CableParticle[] pointsB;
    int segmentsB;
    float segmentLengthB;

    void Start()
    {
        InitCableParticles();
        InitLineRenderer();
    }

    void InitCableParticles()
    {
        // A positive totalSegments wins. Otherwise the count comes from the length, so 0.5 units
        // at 2 per unit gives ceil(1.0) = 1 segment.
        if (totalSegments > 0)
            segments = totalSegments;
        else
            segments = Mathf.CeilToInt(cableLength * segmentsPerUnit);

        Vector3 direction = (endPoint.position - transform.position).normalized;
        float segmentLength = cableLength / segments;

        points = new CableParticle[segments + 1];
        for (int i = 0; i <= segments; i++)
        {
            // Points start evenly spaced on the straight line toward endPoint,
            // cableLength/segments apart. Binding below then snaps the last point onto endPoint.
            Vector3 pos = transform.position + direction * (segmentLength * i);
            points[i] = new CableParticle(pos);
        }

        CableParticle firstParticle = points[0];
        CableParticle lastParticle = points[segments];

        firstParticle.Bind(transform);

        lastParticle.Bind(endPoint);
    }
    void InitLineRenderer()
    {
        line = gameObject.AddComponent<LineRenderer>();
        line.SetWidth(cableWidth, cableWidth);
        line.material = cableMaterial;
        line.positionCount = segments + 1;
        line.GetComponent<Renderer>().enabled = true;
    }

    void Update()
    {
        RenderCable();
    }

    void RenderCable()
    {

        if (nailTransform == null)
        {
            line.positionCount = segments + 1;
            for (int i = 0; i < (segments + 1); i++)
                line.SetPosition(i, points[i].Position);
        }

        else
        {
            line.positionCount = (segments + 1) + (segmentsB);

            int k = 0;
            for (int i = 0; i < (segments + 1); i++)
                line.SetPosition(k++, points[i].Position);

            // The loop starts at 1 because pointsB[0] and points[segments] are both bound to the
            // nail and share its position, so the junction vertex is written only once.
            for (int i = 1; i <= segmentsB; i++)
                line.SetPosition(k++, pointsB[i].Position);
        }
    }

    void FixedUpdate()
    {
        for (int i = 0; i < verletIterations; i++)
        {
            VerletIntegrate();
            SolveConstraints();
        }
    }

    void VerletIntegrate()
    {
        // Gravity becomes a per-step displacement g·dt². With a 0.02 s step and -9.81 gravity this
        // is about -0.0039 units.
        Vector3 gravityDisplacement = Time.fixedDeltaTime * Time.fixedDeltaTime * Physics.gravity;

        foreach (CableParticle cableParticle in points)
            cableParticle.UpdateVerlet(gravityDisplacement);

        if (nailTransform != null)
            foreach (CableParticle cableParticle in pointsB)
                cableParticle.UpdateVerlet(gravityDisplacement);
    }

    void SolveConstraints()
    {
        for (int i = 0; i < solverIterations; i++)
        {
            SolveDistanceConstraint();
            SolveStiffnessConstraint();
        }
    }

    void SolveDistanceConstraint()
    {
        float segmentLength = cableLength / segments;

        for (int i = 0; i < segments; i++)
            SolveDistanceConstraint(points[i], points[i + 1], segmentLength);

        if (nailTransform != null)
            for (int i = 0; i < segmentsB; i++)
                SolveDistanceConstraint(pointsB[i], pointsB[i + 1], segmentLengthB);
    }

    void SolveDistanceConstraint(CableParticle particleA, CableParticle particleB, float segmentLength)
    {
        Vector3 delta = particleB.Position - particleA.Position;
        float currentDistance = delta.magnitude;

        // Coincident points give no direction to push along and would divide by zero.
        if (currentDistance == 0f) return;

        // This is the fraction of the gap to remove. At distance 0.2 with rest length 0.1 the
        // correction is 0.5. If both points are free, each moves a quarter of delta toward the
        // other, leaving exactly 0.1. If only one is free, it moves the whole half.
        float correction = (currentDistance - segmentLength) / currentDistance;

        // two free
        if (particleA.IsFree() && particleB.IsFree())
        {
            particleA.Position += (correction * 0.5f) * delta;
            particleB.Position -= (correction * 0.5f) * delta;
        }

        // Particle A is free (and B is not), so it will move
        else if (particleA.IsFree())
            particleA.Position += correction * delta;

        // Particle B is free (and A is not), so it will move
        else if (particleB.IsFree())
            particleB.Position -= correction * delta;
    }

    void SolveStiffnessConstraint()
    {

        // This is the end-to-end straight distance. Only a stretch beyond cableLength is handled;
        // a slack cable is left alone.
        Vector3 cableVector = points[0].Position - points[segments].Position;
        float distance = cableVector.magnitude;

        // Check if the cable is stretched more than it should
        if (distance > cableLength)
            foreach (CableParticle cableParticle in points)
                SolveStiffnessConstraint(cableParticle, distance);

        if (nailTransform != null)
        {
            cableVector = pointsB[0].Position - pointsB[segmentsB].Position;

            float currentB = cableVector.magnitude;
            // The second chain's rest length equals the nail-to-endPoint distance measured when
            // the nail was attached.
            float defaultB = segmentLengthB * segmentsB;

            if (currentB > defaultB)
                foreach (CableParticle cableParticle in pointsB)
                    SolveStiffnessConstraint(cableParticle, currentB);
        }
    }

    void SolveStiffnessConstraint(CableParticle cableParticle, float distance) { }

    Transform pendingAnchor;


    // Call SetPendingAnchor when picking up the nail, then AddPendingAnchor when dropping it
    public void SetPendingAnchor(Transform anchor)
    {
        pendingAnchor = anchor;
    }

    public void AddPendingAnchor()
    {
        if (pendingAnchor == null)
        {
            Debug.LogError("No pending anchor set.");
            return;
        }

        AttachNail(pendingAnchor);
        // The anchor is cleared after use, so a second AddPendingAnchor without a new
        // SetPendingAnchor only logs the error.
        pendingAnchor = null;
    }


    void AttachNail(Transform nail)
    {
        nailTransform = nail;
        // Re-binding the old last particle moves the first chain's end from endPoint onto the
        // nail.
        points[segments].Bind(nail);

        float distanceB = Vector3.Distance(nail.position, endPoint.position);
        // There is at least one segment even when the nail touches endPoint. For example, 1.3
        // units at 2 per unit gives ceil(2.6) = 3 segments of about 0.433 each.
        segmentsB = Mathf.Max(1, Mathf.CeilToInt(distanceB * segmentsPerUnit));
        segmentLengthB = distanceB / segmentsB;

        Vector3 directionB = (endPoint.position - nail.position).normalized;
        pointsB = new CableParticle[segmentsB + 1];
        for (int i = 0; i <= segmentsB; i++)
        {
            Vector3 pos = nail.position + directionB * (segmentLengthB * i);
            pointsB[i] = new CableParticle(pos);
        }

        pointsB[0].Bind(nail);
        pointsB[segmentsB].Bind(endPoint);
    }
}
}
