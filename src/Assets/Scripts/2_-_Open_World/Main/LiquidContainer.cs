/*
 * Holds the level and colour that LiquidManager, ColoringLiquid and other scripts change. An open
 * container drains while tilted, and both values are copied to the renderer's material each frame
 * after the Updates.
 */
using UnityEngine;

namespace Liquid
{
    // The liquid inside a container: how full it is (0 empty .. 1 full) and its colour, shown on the liquid's material.
    // An open container spills when it is tilted so far that the liquid reaches the rim.
    public class LiquidContainer : MonoBehaviour
    {
        [Range(0f, 1f)]
        public float fillAmountPercent = 0.5f;
        [SerializeField]
        private Color liquidColor = Color.white;
        [SerializeField]
        private bool isOpen;
        [SerializeField]
        private float spillSpeed = 0.2f;
        [SerializeField]
        private Renderer liquidRenderer;

        public float FillAmountPercent
        {
            get { return fillAmountPercent; }
            // Clamped, so spilling past empty stops at 0.
            set { fillAmountPercent = Mathf.Clamp01(value); }
        }
        public float FillAmount
        {
            get { return FillAmountPercent; }
            set { FillAmountPercent = value; }
        }
        public Color LiquidColor
        {
            get { return liquidColor; }
            set { liquidColor = value; }
        }
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }

        void Awake()
        {
            if (!liquidRenderer)
            {
                liquidRenderer = GetComponent<Renderer>();
            }
        }

        void Update()
        {
            if (isOpen && fillAmountPercent > 0f)
            {
                // Tilt is the angle in degrees between the container's up and the world's up.
                float tilt = Vector3.Angle(transform.up, Vector3.up);
                // Spills once tilt passes (1 - fill) × 90: half full spills past 45°, at 0.2 past
                // 72°, and full at any tilt.
                if (tilt > (1f - fillAmountPercent) * 90f)
                {
                    FillAmountPercent -= spillSpeed * Time.deltaTime;
                }
            }
        }

        void LateUpdate()
        {
            // Reading material gives this renderer its own copy of the material, so others sharing
            // it keep their values.
            if (liquidRenderer && liquidRenderer.material)
            {
                liquidRenderer.material.SetFloat("_FillAmount", fillAmountPercent);
                liquidRenderer.material.color = liquidColor;
            }
        }
    }
}
