/*
 * Fades a LiquidContainer's liquid colour from color1 to color2 over changeDurationSec whenever
 * change is set, then clears the flag.
 */
using Liquid;
using UnityEngine;

namespace SodiumReaction
{
    public class ChangeLiquidColor : MonoBehaviour
    {
        public bool change;
        [SerializeField]
        private float changeDurationSec;
        [SerializeField]
        private Color color2;

        private LiquidContainer mesh;
        private Color color1;
        private float t;

        private void Awake()
        {
            
        }

        private void Update()
        {
            if (!change)
                return;
            mesh.LiquidColor = Color.Lerp(color1, color2, t);

            if (t < 1)
                t += Time.deltaTime / changeDurationSec;
            else
            {
                change = false;
                // Setting t back to 0 lets the next change run from color1 again.
                t = 0;
            }
        }
    }
}
