/*
 * Eases one blend shape weight toward a target that Pump, SetFill and Deflate set, moving at
 * fillSpeed per second in Update. Pumps are counted for PumpProgress. Once the weight reaches
 * maxValue, OnReachedTarget fires once and Pump is ignored until ResetPump.
 */
using UnityEngine;
using UnityEngine.Events;

public class BlendShapePump : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private SkinnedMeshRenderer skinnedMeshRenderer;
    [SerializeField] private int blendShapeIndex;

    [Header("Fill")]
    [SerializeField] private float fillSpeed = 40f;
    [SerializeField] private float maxValue = 100f;

    [Header("Expected Pumps")]
    [SerializeField] private int expectedPumps = 10;

    [Header("Events")]
    public UnityEvent OnPump;
    public UnityEvent OnReachedTarget;

    public int CurrentPumps { get; private set; }

    private float currentValue;
    private float targetValue;
    private bool reachedTarget;

    public float CurrentValue => currentValue;

    public float PumpProgress
    {
        get
        {
            // With no expected pumps set, progress reports complete. Example: 4 pumps of 10 gives
            // 0.4.
            if (expectedPumps > 0)
            {
                return Mathf.Clamp01((float)CurrentPumps / expectedPumps);
            }

            return 1f;
        }
    }

    private void Awake()
    {
        if (skinnedMeshRenderer == null)
        {
            skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }

        // Starting from the mesh's current weight keeps Update idle until a target changes.
        currentValue = skinnedMeshRenderer.GetBlendShapeWeight(blendShapeIndex);
        targetValue = currentValue;
    }

    private void Update()
    {
        if (Mathf.Approximately(currentValue, targetValue))
        {
            return;
        }

        currentValue = Mathf.MoveTowards(currentValue, targetValue, fillSpeed * Time.deltaTime);
        skinnedMeshRenderer.SetBlendShapeWeight(blendShapeIndex, currentValue);

        // The check is against maxValue, not targetValue, so only a fill up to the cap raises the
        // event.
        if (!reachedTarget && Mathf.Approximately(currentValue, maxValue))
        {
            reachedTarget = true;
            OnReachedTarget?.Invoke();
        }
    }

    public void Pump(float amount)
    {
        if (reachedTarget) return;

        CurrentPumps += 1;
        targetValue = Mathf.Clamp(targetValue + amount, 0f, maxValue);
        OnPump?.Invoke();
    }

    public void SetFill(float value)
    {
        targetValue = Mathf.Clamp(value, 0f, maxValue);
        // SetFill counts a pump but does not check reachedTarget or raise OnPump.
        CurrentPumps += 1;
    }

    public void Deflate(float value)
    {
        targetValue = Mathf.Clamp(value, 0f, maxValue);
    }

    public void ResetPump()
    {
        CurrentPumps = 0;
        reachedTarget = false;
        // The weight is zeroed directly rather than eased, so the mesh snaps back at once.
        currentValue = 0f;
        targetValue = 0f;
        skinnedMeshRenderer.SetBlendShapeWeight(blendShapeIndex, 0f);
    }
}
