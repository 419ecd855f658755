/*
 * Converts the object's local x position into a scaled, sign-flipped reading each frame.
 */
using UnityEngine;
namespace Shadow_characteristics_convex_lens
{
    public class TransformRuler : MonoBehaviour
    {
        public float factor = 0.0443f;
        public float xValue;

        void Update()
        {
            // For example, x = -10 gives 0.0443 × 10 = 0.443.
            xValue = -1f * (factor * transform.localPosition.x);
        }
    }
}
