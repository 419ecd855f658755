/*
 * Rotates an object about one axis while the mouse drags it, building an angle from mouse movement
 * and applying it as an offset from a stored starting rotation. Mouse down and up bracket a drag.
 * Update turns each frame's mouse delta into degrees, clamps the result, applies it and checks it
 * against a target angle. Other scripts read currentAngle, and SetAngle, ResetRotation and
 * OverrideRotationReference let code move or rebase the angle.
 */
using UnityEngine;
using UnityEngine.Events;


namespace Template
{
    public class RotateObjectByDrag : MonoBehaviour
    {
        [Header("Rotation")]
        public RotationAxis rotationAxis = RotationAxis.Y;
        public Space rotationSpace = Space.Self;

        public float rotationSpeed = 0.5f;
        public bool invertDrag = false;

        [Header("Limits")]
        public bool clampRotation = true;
        public float minAngle = -90f;
        public float maxAngle = 90f;

        [ReadOnly]
        [Header("Target")]
        public float currentAngle;
        public float targetAngle = 45f;
        public float tolerance = 1f;
        public bool fireOnce = true;

        [Header("Events")]
        public UnityEvent onStartRotate;
        public UnityEvent onRotating;
        public UnityEvent onStopRotate;
        public UnityEvent onTargetAngleReached;

        bool isDragging;
        bool targetTriggered;

        Vector3 previousMousePosition;
        float startAngle;
        Quaternion startRotation;

        void Start()
        {
            // Baseline pose: currentAngle is always applied as an offset on top of this rotation.
            startRotation =
                rotationSpace == Space.Self
                ? transform.localRotation
                : transform.rotation;

            startAngle = 0f;
            currentAngle = 0f;
        }

        /// <summary>
        /// Unity calls this only for clicks on this object's collider; the drag then keeps going
        /// even when the pointer leaves the object.
        /// </summary>
        void OnMouseDown()
        {
            isDragging = true;
            previousMousePosition = Input.mousePosition;
            onStartRotate.Invoke();
        }

        void OnMouseUp()
        {
            isDragging = false;
            onStopRotate.Invoke();
        }

        void Update()
        {
            if (!isDragging) return;

            Vector3 currentMousePosition = Input.mousePosition;
            Vector3 mouseDelta = currentMousePosition - previousMousePosition;
            previousMousePosition = currentMousePosition;

            // Horizontal and vertical motion add together: 10 px right and 4 px up at speed 0.5
            // gives 7°, while equal moves left and up cancel.
            float rotationDelta =
                (mouseDelta.x + mouseDelta.y) * rotationSpeed;

            if (invertDrag)
                rotationDelta *= -1f;

            currentAngle += rotationDelta;

            // The limits are relative to the starting pose, not world angles.
            if (clampRotation)
                currentAngle =
                    Mathf.Clamp(currentAngle, minAngle, maxAngle);

            ApplyRotation();
            onRotating.Invoke();

            // ✅ Target check
            if (Mathf.Abs(currentAngle - targetAngle) <= tolerance)
            {
                // With fireOnce, the event fires the first time the angle is in range and not
                // again until ResetRotation or OverrideRotationReference. Without it, the event
                // fires on every dragged frame inside the range. Only drags are checked; SetAngle
                // never triggers it.
                if (!targetTriggered || !fireOnce)
                {
                    targetTriggered = true;
                    onTargetAngleReached.Invoke();
                }
            }
            else if (!fireOnce)
            {
                targetTriggered = false;
            }
        }

        void ApplyRotation()
        {
            Vector3 eulerAngles = Vector3.zero;

            switch (rotationAxis)
            {
                case RotationAxis.X:
                    // startAngle is only ever set to 0, so the offset is currentAngle alone.
                    eulerAngles.x = startAngle + currentAngle;
                    break;
                case RotationAxis.Y:
                    eulerAngles.y = startAngle + currentAngle;
                    break;
                case RotationAxis.Z:
                    eulerAngles.z = startAngle + currentAngle;
                    break;
            }

            // Multiplying on the right turns the object about its chosen axis as oriented in the
            // starting pose.
            if (rotationSpace == Space.Self)
                transform.localRotation =
                    startRotation * Quaternion.Euler(eulerAngles);
            else
                transform.rotation =
                    startRotation * Quaternion.Euler(eulerAngles);
        }

        /// <summary>
        /// Moves the object without firing any event or target check, clamped like a drag.
        /// </summary>
        public void SetAngle(float angle)
        {
            currentAngle = clampRotation
                ? Mathf.Clamp(angle, minAngle, maxAngle)
                : angle;

            ApplyRotation();
        }

        /// <summary>
        /// Restores the stored starting pose and re-arms the target event; the baseline stays the
        /// same.
        /// </summary>
        public void ResetRotation()
        {
            currentAngle = 0f;
            targetTriggered = false;

            if (rotationSpace == Space.Self)
                transform.localRotation = startRotation;
            else
                transform.rotation = startRotation;
        }

        /// <summary>
        /// Makes the current pose the new zero, so later clamping and target angles are measured
        /// from here.
        /// </summary>
        public void OverrideRotationReference()
        {
            startRotation =
                rotationSpace == Space.Self
                ? transform.localRotation
                : transform.rotation;

            startAngle = 0f;
            currentAngle = 0f;
            targetTriggered = false;
        }

    }
}
