/*
 * Moves this object along one axis away from its starting local position while the mouse drags it,
 * keeping the offset in currentValue. OnMouseDown and OnMouseUp switch dragging on and off, Update
 * turns each frame's mouse movement into an offset change and fires events, and ApplyMovement
 * writes the start position plus that offset onto the chosen axis.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
public class MoveObjectByDrag : MonoBehaviour
{

    [Header("Movement")]
    public MoveAxis moveAxis = MoveAxis.Y;
    public Space moveSpace = Space.Self;
    public float moveSpeed = 0.01f;
    public bool invertDrag = false;

    [Header("Limits")]
    public bool clampMovement = true;
    public float minValue = -1f;
    public float maxValue = 1f;

    public float targetMin = 0.4f;
    public float targetMax = 0.6f;

    [ReadOnly]
    [Header("Target Range")]
    public float currentValue;

    [Header("Events")]
    public UnityEvent onStartMove;
    public UnityEvent onMoving;
    public UnityEvent onStopMove;
    public UnityEvent onTargetRangeReached;

    public bool fireOnce = true;

    bool isDragging;
    bool targetTriggered;
    Vector3 previousMousePosition;
    Vector3 startPosition;

    void Start()
    {
        // Start records the reference position, and every offset in currentValue is measured from
        // it.
        startPosition = transform.localPosition;
        currentValue = 0f;
    }

    void OnMouseDown()
    {
        isDragging = true;
        // Storing the press position makes the first Update measure movement from where the drag
        // began.
        previousMousePosition = Input.mousePosition;
        onStartMove.Invoke();
    }

    void OnMouseUp()
    {
        isDragging = false;
        onStopMove.Invoke();
    }
    
    void Update()
    {
        if (!isDragging)
            return;

        Vector3 mouseDelta = Input.mousePosition - previousMousePosition;
        previousMousePosition = Input.mousePosition;

        // Horizontal and vertical mouse movement are added, so dragging right or up raises the
        // value; a move of 10 by 5 pixels at speed 0.01 gives 0.15.
        float delta = (mouseDelta.x + mouseDelta.y) * moveSpeed;

        if (invertDrag)
            delta *= -1f;

        currentValue += delta;

        if (clampMovement)
            currentValue = Mathf.Clamp(currentValue, minValue, maxValue);

        ApplyMovement();

        onMoving.Invoke();
        // Both range ends count as inside.
        if (currentValue >= targetMin && currentValue <= targetMax)
        {
            // With fireOnce, the event fires on the first dragging frame inside the range and not
            // again until ResetMovement or OverridePositionReference clears the flag; without it,
            // the event fires on every dragging frame inside the range.
            if (!targetTriggered || !fireOnce)
            {
                targetTriggered = true;
                onTargetRangeReached.Invoke();
            }
        }
        else
        {
            if (!fireOnce)
                targetTriggered = false;
        }
        


    }

    void ApplyMovement()
    {
        // The other two axes keep their start values, so any outside change to them is overwritten
        // on each call.
        Vector3 pos = startPosition;

        switch (moveAxis)
        {
            case MoveAxis.X:
                pos.x = startPosition.x + currentValue;
                break;

            case MoveAxis.Y:
                pos.y = startPosition.y + currentValue;
                break;

            case MoveAxis.Z:
                pos.z = startPosition.z + currentValue;
                break;
        }
        transform.localPosition = pos;
    }

    // Called from other scripts
    public void SetValue(float value)
    {
        // This sets the offset without firing onMoving or checking the target range.
        currentValue = clampMovement
            ? Mathf.Clamp(value, minValue, maxValue)
            : value;

        ApplyMovement();
    }

    public void ResetMovement()
    {
        currentValue = 0f;
        targetTriggered = false;

        transform.localPosition = startPosition;
    }
    public void OverridePositionReference()
    {
        // The current position becomes the new zero, so later drags build on it.
        startPosition = transform.localPosition;

        currentValue = 0;
        targetTriggered = false;
    }
    public void rotateSlitcardboard()
    {
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, 180);
    }
}
}
