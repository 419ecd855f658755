/*
 * Tags a bottle with its material type and the point where a matching burette is placed while
 * filling.
 */
using UnityEngine;

namespace LiquidDensity
{
    public class LiquidBottleManager : MonoBehaviour
    {
        public MaterialType type;
        public GameObject fillingPos;
    }
}
