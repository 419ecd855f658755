/*
 * Drives the material's _Glossiness from the angle of a RotateObjectByDrag and fires enter, stay
 * and exit events while that angle is within tolerance of targetAngle. The mapping is linear with
 * an optional inversion. The value eases toward its target each frame, and nothing is written if
 * the shader has no _Glossiness property.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class PolarizerSpecularController : MonoBehaviour
    {
        [Header("Rotation Source")]
        public RotateObjectByDrag rotationSource;

        [Header("Renderer")]
        public MeshRenderer targetRenderer;

        [Header("Angle Range (Effect Strength)")]
        public float minAngle = 0f;
        public float maxAngle = 90f;

        [Header("Trigger Range")]
        public float targetAngle = 40f; 
        public float tolerance = 5f;

        [Range(0f, 1f)]
        [Header("Glossiness")]
        public float minGlossiness = 0f;
        [Range(0f, 1f)]
        public float maxGlossiness = 1f;

        [Header("Behavior")]
        public bool invert = false;

        [Header("Smoothing")]
        public float smooth = 10f;

        [Header("Output")]
        public float currentAngle;

        [Header("Events")]
        public UnityEvent onGlareEnterRange;
        public UnityEvent onGlareStay;
        public UnityEvent onGlareExitRange;

        private Material runtimeMaterial;
        private float currentGlossiness;
        private bool wasInRange;

        void Start()
        {
            if (targetRenderer != null)
            {
                runtimeMaterial = targetRenderer.material;

                // If the property is missing, currentGlossiness starts at 0 and is never applied.
                if (runtimeMaterial.HasProperty("_Glossiness"))
                {
                    currentGlossiness = runtimeMaterial.GetFloat("_Glossiness");
                }
            }
        }

        void Update()
        {
            // Nothing runs until both a rotation source and a renderer material exist, so the edge
            // state does not change while either is missing.
            if (!rotationSource || runtimeMaterial == null) return;

            currentAngle = rotationSource.currentAngle;

            // Normalize angle
            float t = Mathf.InverseLerp(minAngle, maxAngle, currentAngle);

            // Without inversion the mapping is linear: with 0..90 and the default glossiness
            // range, 45° gives 0.5, and inversion mirrors that to 1 − t.
            if (invert)
                t = 1f - t;

            // Calculate Target Glossiness
            float targetGlossiness = Mathf.Lerp(minGlossiness, maxGlossiness, t);

            // Smoothly Interpolate Current Glossiness
            currentGlossiness = Mathf.Lerp(currentGlossiness, targetGlossiness, Time.deltaTime * smooth);

            // Apply to renderer
            if (runtimeMaterial.HasProperty("_Glossiness"))
            {
                // Eases by the same deltaTime*smooth fraction as the intensity controller, so
                // large frame times jump straight to the target.
                runtimeMaterial.SetFloat("_Glossiness", currentGlossiness);
            }
            
            // Fire events
            float min = targetAngle - tolerance;
            // Inclusive band: 35..45 with the defaults. Unlike the intensity controller, events
            // fire while the angle is still moving.
            float max = targetAngle + tolerance;

            bool inRangeNow = currentAngle >= min && currentAngle <= max;

            // Enter
            if (inRangeNow && !wasInRange)
                onGlareEnterRange.Invoke();

            // Stay
            if (inRangeNow)
                onGlareStay.Invoke();

            // Exit
            if (!inRangeNow && wasInRange)
                onGlareExitRange.Invoke();

            // Stores this frame's state so the next frame can fire enter and exit only on changes.
            wasInRange = inRangeNow;
        }

    }
}
