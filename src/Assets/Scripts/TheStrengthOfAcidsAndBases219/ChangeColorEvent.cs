/*
 * Passes the serialized color to the assigned ColoringLiquid whenever Coloring is called.
 */
using UnityEngine;
using Liquid;

namespace TheStrengthOfAcidsAndBases219
{
    public class ChangeColorEvent: MonoBehaviour
    {
        public Color color;
        public ColoringLiquid coloringLiquid;
        public void Coloring()
        {
            coloringLiquid.Coloring(color);
        }
    }
}
