/*
 * Fades a material's alpha from the angle of a RotateObjectByDrag and fires enter, stay and exit
 * events while that angle is near targetAngle. Each frame it reads the angle, maps it to an alpha
 * through an optional cosine-squared curve and eases the material color toward it. It then
 * measures angular speed so that, when requireSettled is set, the events wait until the rotation
 * has stopped.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Template
{
    public class PolarizerIntensityController : MonoBehaviour
    {
        [Header("Rotation Source")]
        public RotateObjectByDrag rotationSource;

        [Header("Renderer")]
        public MeshRenderer targetRenderer;

        [Header("Angle Range (Effect Strength)")]
        public float minAngle = 0f;
        public float maxAngle = 90f;

        [Header("Trigger Zone")]
        public float targetAngle = 45f;
        public float tolerance = 5f;

        [Tooltip("Angular speed (deg/sec) below which the angle is considered 'resting' rather than mid-motion (e.g. mid-snap). Tune to your snap animation's speed.")]
        [Header("Settle Detection (NEW)")]
        public float settleThreshold = 5f;

        [Tooltip("If true, events only fire once the angle has stopped moving, ignoring transient pass-throughs during snapping.")]
        public bool requireSettled = true;

        [Header("Behavior")]
        public bool useCosineCurve = true;
        public bool invert = false;

        [Range(0f, 1f)]
        [Header("Alpha")]
        public float minAlpha = 0f;
        [Range(0f, 1f)]
        public float maxAlpha = 1f;
        [Header("Smoothing")]
        public float smooth = 10f;

        [Header("Output")]
        public float currentAngle;
        [ReadOnly] public float angularVelocity;   // degrees per second
        [ReadOnly] public bool isSettled;
        [Header("Events")]
        public UnityEvent onPolarizeEnterRange;
        public UnityEvent onPolarizeStay;
        public UnityEvent onPolarizeExitRange;

        private Material runtimeMaterial;
        private Color baseColor;
        private bool wasInRange;
        private float lastAngle;
        private bool hasLastAngle;

        void Start()
        {
            if (targetRenderer != null)
            {
                // Reading .material gives this renderer its own material instance, so the fade
                // does not change other objects that share the asset.
                runtimeMaterial = targetRenderer.material;

                baseColor = runtimeMaterial.color;
            }
        }

        void Update()
        {
            if (!rotationSource || runtimeMaterial == null) return;

            currentAngle = rotationSource.currentAngle;

            // InverseLerp clamps, so angles outside minAngle..maxAngle give 0 or 1.
            float t = Mathf.InverseLerp(minAngle, maxAngle, currentAngle);

            if (useCosineCurve)
                t = Mathf.Pow(Mathf.Cos(t * Mathf.PI), 2f);

            if (invert)
                t = 1f - t;

            float targetAlpha = Mathf.Lerp(minAlpha, maxAlpha, t);

            Color c = baseColor;
            c.a = targetAlpha;

            // Easing by deltaTime*smooth moves part of the way each frame. Once that product
            // reaches 1 the color jumps straight to the target, because Color.Lerp clamps.
            runtimeMaterial.color = Color.Lerp(
                runtimeMaterial.color,
                c,
                Time.deltaTime * smooth);


            // Angular velocity & settle detection
            if (hasLastAngle && Time.deltaTime > 0f)
                angularVelocity = Mathf.Abs(currentAngle - lastAngle) / Time.deltaTime;
            else
                angularVelocity = 0f;
            // On the first frame there is no earlier angle, so the velocity is 0 and the angle
            // counts as settled. Later, a change of 2° over 0.02 s gives 100 °/s, which is far
            // above the default threshold of 5.
            lastAngle = currentAngle;
            hasLastAngle = true;

            isSettled = angularVelocity < settleThreshold;

            // Fire events
            float min = targetAngle - tolerance;
            // The trigger band is inclusive: 40..50 with the defaults.
            float max = targetAngle + tolerance;

            bool inRangeNow = currentAngle >= min && currentAngle <= max;
            // With requireSettled, a fast sweep through the band fires nothing. Only coming to
            // rest inside it does.
            bool shouldFire = requireSettled ? (inRangeNow && isSettled) : inRangeNow;

            // Enter
            if (shouldFire && !wasInRange)
                onPolarizeEnterRange.Invoke();

            // Stay
            if (shouldFire)
                onPolarizeStay.Invoke();

            // Exit
            if (!shouldFire && wasInRange)
                onPolarizeExitRange.Invoke();

            // The edge state follows shouldFire, not the raw range, so moving again inside the
            // band fires exit and then enter once the angle settles.
            wasInRange = shouldFire;
        }       

       
    }
}
