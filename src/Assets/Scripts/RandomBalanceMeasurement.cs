/*
 * Acts as a scale. When a listed object enters the trigger, optionally only while it is being
 * dragged, the scale draws a random weight from that object's range and marks it measured. Update
 * eases a TextMeshPro reading toward that weight and raises onComplete once it settles. Leaving
 * the scale sends the reading back toward zero and raises onEnd. Only one object is weighed at a
 * time, and each listed object is measured once.
 */
using UnityEngine;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine.Events;

public class RandomBalanceMeasurement : MonoBehaviour
{
    [Header("Objects")]
    public List<WeightedObject> weightedObjects = new List<WeightedObject>();

    [SerializeField]
    [Header("Settings")]
    private bool requireDragging = true;

    [SerializeField]
    [Header("UI")]
    private TextMeshPro weightText;

    public UnityEvent onEnter;
    public UnityEvent onStart;
    public UnityEvent onComplete;
    public UnityEvent onEnd;

    float targetWeight = 0f;
    float currentWeight = 0f;
    float animTime = 0f;

    GameObject activeObject = null;
    WeightedObject activeEntry = null;

    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void OnTriggerEnter(Collider other)
    {
        // onEnter fires for any collider, before any of the checks below.
        onEnter.Invoke();
        if (activeObject != null) return;

        DragGameObject drag = other.GetComponent<DragGameObject>();

        if (requireDragging)
        {
            if (drag == null || !drag.isDraging) return;
        }

        WeightedObject entry = null;

        for (int i = 0; i < weightedObjects.Count; i++)
        {
            if (weightedObjects[i].obj == other.gameObject && !weightedObjects[i].isMeasured)
            {
                entry = weightedObjects[i];
                break;
            }
        }

        if (entry == null) return;

        // Equal bounds skip the random draw. The result is rounded to three decimals, so 2.34567
        // becomes 2.346.
        float measuredWeight = entry.minWeight == entry.maxWeight ? entry.minWeight : Random.Range(entry.minWeight, entry.maxWeight);
        measuredWeight = Mathf.Round(measuredWeight * 1000f) / 1000f;
        entry.value = measuredWeight;
        // Once marked measured, the object is not weighed again if it re-enters.
        entry.isMeasured = true;

        activeObject = other.gameObject;
        activeEntry = entry;

        targetWeight = measuredWeight;
        animTime = 0f;
        onStart.Invoke();
        // تشغيل ال Animator
        if (animator != null)
        {
            animator.SetTrigger("measure");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject != activeObject) return;

        activeObject = null;
        activeEntry = null;
        targetWeight = 0f;
        animTime = 0f;
        onEnd.Invoke();
    }

    void Update()
    {
        float animDuration = 1.5f; // مدة العرض

        // تحديث الوزن مع الـ animation
        if (!Mathf.Approximately(currentWeight, targetWeight))
        {
            // animTime grows each frame and serves as the lerp factor from the current reading.
            // The reading therefore closes in quickly and lands exactly on the target once
            // animTime reaches 1, after about 1.5 s.
            animTime += Time.deltaTime / animDuration;
            currentWeight = Mathf.Lerp(currentWeight, targetWeight, animTime);
        }
        else
        {
            animTime = 0f;
        }

        if (weightText != null)
            weightText.text = currentWeight.ToString("F3") + " g";

        // تشغيل onComplete إذا وصل الوزن لـ target
        if (activeEntry != null && Mathf.Approximately(currentWeight, targetWeight))
        {
            onComplete.Invoke();
            activeEntry = null;
        }
    }

    [System.Serializable]
    public class WeightedObject
    {
        public GameObject obj;
        [Header("Weight Range")]
        public float minWeight = 1.5f;
        public float maxWeight = 3.0f;
        [HideInInspector] public float value; // القيمة المقاسة الحالية
        public bool isMeasured = false;
    }
}
