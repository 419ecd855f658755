/*
 * Gives MagaticMove a move value for the current instruction step. The first rule whose stepIndex
 * matches ListInstructionsManager's current index wins, and 1 is returned when none match.
 */
using UnityEngine;
using Template;

namespace MagnetProperties_JO_288
{
    [System.Serializable]
    public class RuleMoveMagnatic
    {
        public int stepIndex;
        public float stepMoveValue;
    }
    public class MagnaticStateData : MonoBehaviour
    {
        public RuleMoveMagnatic[] rules;

        public float GetMoveValue()
        {
            foreach (var item in rules)
            {
                if (item.stepIndex == ListInstructionsManager.instance.currentIndex)
                {
                    return item.stepMoveValue;
                }
            }
            return 1;
        }
    }
}
