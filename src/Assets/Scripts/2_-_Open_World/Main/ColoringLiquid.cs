/*
 * Blends the LiquidContainer's colour to a target over a set time, one Update step per frame. Each
 * new call starts over from the colour showing now.
 */
using UnityEngine;

namespace Liquid
{
    // Changes the colour of a container's liquid gradually, to a colour given or to one of a list of colours.
    [RequireComponent(typeof(LiquidContainer))]
    public class ColoringLiquid : MonoBehaviour
    {
        public float duration = 2f;
        public Color[] colors;

        private LiquidContainer liquidContainer;
        private Color fromColor;
        private Color toColor;
        private float time;
        private float elapsed;
        private bool isColoring;

        void Awake()
        {
            liquidContainer = GetComponent<LiquidContainer>();
        }

        public void Coloring(Color color)
        {
            Coloring(color, duration);
        }

        public void Coloring(Color color, float time)
        {
            fromColor = liquidContainer.LiquidColor;
            toColor = color;
            this.time = time;
            elapsed = 0f;
            isColoring = true;
            // A zero or negative time sets the colour at once and starts no blend.
            if (time <= 0f)
            {
                liquidContainer.LiquidColor = color;
                isColoring = false;
            }
        }

        public void MultiColoring(int index)
        {
            // The index must lie within colors.
            Coloring(colors[index], duration);
        }

        void Update()
        {
            if (!isColoring)
                return;
            elapsed += Time.deltaTime;
            // The last frame sets the exact target colour and stops the blend.
            if (elapsed >= time)
            {
                liquidContainer.LiquidColor = toColor;
                isColoring = false;
                return;
            }
            // With time 2 and elapsed 0.5, the colour is a quarter of the way to the target.
            liquidContainer.LiquidColor = Color.Lerp(fromColor, toColor, elapsed / time);
        }
    }
}
