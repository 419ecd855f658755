/*
 * Holds a flame color gradient, a material color and a material type name for other components to
 * read.
 */
using UnityEngine;

namespace DetectingItemsByFlame
{
    public class FireColor : MonoBehaviour
    {
        public Gradient gradientColorKeys;
        public Color matrielColor;
        public string matrielType;
    }
}
