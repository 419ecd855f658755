/*
 * Moves the object in a straight line along moveDirection over travelTime seconds in a coroutine,
 * raising onStartMotion and onFinishMotion around the move. distance and travelTime come from the
 * inspector, from the setters, or from setAllFromSlider, which scales both maxima by the slider
 * value. StartMotion cancels any running move first, so only one coroutine drives the transform at
 * a time. ResetCar stops it and returns the car to the position recorded in Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CarMotion : MonoBehaviour
{
    [SerializeField]
    private Slider distanceSlider;

    [Header("Movement")]
    [SerializeField]
    private float distance = 5f;

    [SerializeField]
    private float travelTime = 2f;

    [SerializeField]
    private float MaxDistance = 5f;

    [SerializeField]
    private float MaxtravelTime = 5f;

    float originalDistance;

    [Header("Direction")]
    [SerializeField]
    private Vector3 moveDirection = Vector3.forward;

    public float Distance
    {
        get { return distance; }
    }

    public float TravelTime
    {
        get { return travelTime; }
    }

    [Header("Events")]
    public UnityEvent onStartMotion;
    public UnityEvent onFinishMotion;

    private Coroutine moveRoutine;
    private Vector3 startPosition;

    /// <summary>
    /// The start position is captured once, so ResetCar always returns to where the object stood at
    /// load, not where the last move began.
    /// </summary>
    private void Awake()
    {
        startPosition = transform.position;
        originalDistance = distance;
    }

    public void StartMotion()
    {
        if (moveRoutine != null)
        {
            StopCoroutine(moveRoutine);
        }

        moveRoutine = StartCoroutine(MoveRoutine());
    }

    public void ResetCar()
    {
        if (moveRoutine != null)
        {
            StopCoroutine(moveRoutine);
        }

        transform.position = startPosition;
    }

    public void SetDistance(float value)
    {
        distance = value;
    }

    public void SetTime(float value)
    {
        travelTime = value;
    }

    public void SetValues(float newDistance, float newTime)
    {
        distance = newDistance;
        travelTime = newTime;
    }

    private IEnumerator MoveRoutine()
    {
        onStartMotion?.Invoke();

        Vector3 startPos = transform.position;
        // moveDirection is normalized, so only its direction counts: with (0,0,2) and distance 5,
        // the target is 5 units along +Z from where this move starts.
        Vector3 targetPos = startPos + moveDirection.normalized * distance;

        float timer = 0f;

        while (timer < travelTime)
        {
            timer += Time.deltaTime;

            // Dividing by travelTime and clamping to 0..1 turns elapsed time into progress; at
            // timer 1 of 2 seconds the car is halfway.
            float percent = Mathf.Clamp01(timer / travelTime);
            transform.position = Vector3.Lerp(startPos, targetPos, percent);

            yield return null;
        }

        // Snapping here also covers a travelTime of zero or less, when the loop never runs and the
        // car jumps straight to the target.
        transform.position = targetPos;

        Debug.Log("Distance used = " + distance);

        onFinishMotion?.Invoke();

        moveRoutine = null;
    }

    public void setAllFromSlider()
    {
        if (distanceSlider == null)
            return;

        // Both values scale linearly with the slider. A value of 0.4 with both maxima at 5 gives
        // distance 2 and travelTime 2, so any non-zero slider value keeps the speed at MaxDistance
        // / MaxtravelTime.
        distance = MaxDistance * distanceSlider.value;

        travelTime = MaxtravelTime * distanceSlider.value;
    }
}
