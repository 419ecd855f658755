/*
 * Base component whose virtual Apply returns early whenever the current instruction index lies
 * outside affectRange, treating x and y as inclusive bounds.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class RuleSteps : MonoBehaviour
    {
        public Vector2 affectRange;

        public virtual void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
        }
    }
}
