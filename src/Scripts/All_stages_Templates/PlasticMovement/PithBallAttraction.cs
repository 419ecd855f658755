/*
 * Swings a pendulum pivot toward a charged sheet while the ball is within attractionDistance, and
 * eases it back to its starting rotation otherwise. Inside range, Update scales a target tilt by
 * closeness, adds a small sine wobble, eases the pivot toward it, updates the angle label and
 * points the arrow at the sheet. Entering range fires OnAttractionStart and shows the arrow;
 * leaving fires OnAttractionEnd and hides it. The first entry also schedules
 * OnDelayedFirstAttraction after eventDelay seconds.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using System.Collections;

public class PithBallAttraction : MonoBehaviour
{
    [Header("References")]
    public Transform chargedSheet;
    public Transform pendulumPivot;
    public Transform ball;
    public Transform arrow;

    [Header("Distance")]
    public float attractionDistance = 0.25f;

    [Header("Pendulum")]
    public float maxAngle = 25f;
    public float rotateSpeed = 8f;
    public float oscillationAmplitude = 2f;
    public float oscillationSpeed = 5f;

    [Header("UI")]
    public TMP_Text angleText;

    [Header("Events")]
    public UnityEvent OnAttractionStart;
    public UnityEvent OnDelayedFirstAttraction;
    public UnityEvent OnAttractionEnd;

    Quaternion initialRotation;
    bool attracting = false;
    bool delayedEventStarted = false;
    [Header("Delayed Event")]
    public float eventDelay = 2f;

    void Start()
    {
        // The rest rotation is captured once, and both branches of Update rotate relative to it.
        initialRotation = pendulumPivot.localRotation;

        if (arrow)
            arrow.gameObject.SetActive(false);
    }

    void Update()
    {
        if (!chargedSheet || !pendulumPivot || !ball)
            return;

        float distance = Vector3.Distance(chargedSheet.position, ball.position);

        if (distance <= attractionDistance)
        {
            Debug.Log("attracting called");
            if (!attracting)
            {
                attracting = true;
                OnAttractionStart.Invoke();
                Debug.Log("invoke called");

                if (arrow)
                    arrow.gameObject.SetActive(true);

                // delayedEventStarted is never cleared, so the delayed event runs only once per
                // component lifetime, even if the ball leaves and comes back.
                if (!delayedEventStarted)
                {
                    delayedEventStarted = true;
                    StartCoroutine(DelayedFirstAttraction());
                }
            }

            // Example: attractionDistance 0.25 and distance 0.1 give t = 0.6. The base tilt is
            // then 0.6 × 25 = 15 degrees and the wobble ±0.6 × 2 = ±1.2 degrees. At the edge of
            // range t is 0, so the pivot hangs straight.
            float t = 1f - (distance / attractionDistance);

            float targetAngle =
                Mathf.Lerp(0f, maxAngle, t)
                + Mathf.Sin(Time.time * oscillationSpeed)
                * oscillationAmplitude
                * t;

            // Using rotateSpeed × deltaTime as the Slerp factor closes a fraction of the remaining
            // gap each frame. The pivot eases in rather than turning at a fixed angular speed.
            pendulumPivot.localRotation = Quaternion.Slerp(
                pendulumPivot.localRotation,
                initialRotation * Quaternion.Euler(
                    0f,
                    0f,
                    targetAngle
                ),
                rotateSpeed * Time.deltaTime
            );

            if (angleText)
                angleText.text =
                    targetAngle.ToString("F1") + "°";

            if (arrow)
                arrow.right =
                    (chargedSheet.position - ball.position)
                    .normalized;
        }
        else
        {
            if (attracting)
            {
                attracting = false;
                OnAttractionEnd.Invoke();

                if (arrow)
                    arrow.gameObject.SetActive(false);
            }

            pendulumPivot.localRotation = Quaternion.Slerp(
                pendulumPivot.localRotation,
                initialRotation,
                rotateSpeed * Time.deltaTime
            );

            if (angleText)
                angleText.text = "0°";
        }
    }

    public void setattractionvalue()
    {
        // Clearing the flag makes the next in-range frame fire OnAttractionStart and show the
        // arrow again.
        attracting = false;
    }

    IEnumerator DelayedFirstAttraction()
    {
        yield return new WaitForSeconds(eventDelay);

        OnDelayedFirstAttraction.Invoke();
    }
}
