/*
 * Declares a component with a public SlideIn entry taking the rect to move, a target rect and a
 * duration.
 */
using UnityEngine;

namespace FlameColor
{
    public class ITween : MonoBehaviour
    {
        public void SlideIn(RectTransform rectTransform, RectTransform posToMove, float duaration)
        {

        }
    }
}
