/*
 * Advances the step by invoking GoNextStep only when every pipette rule tagged with the current
 * stepsIndex, across all groups, reports completed.
 */
using UnityEngine;

namespace Pippet
{
    [System.Serializable]
    public class GroupRules
    {
        public EmptyPippetObject emptyPippets;
    }

    public class FillPipesManager : MonoBehaviour
    {   
        public GroupRules[] groupRules;

        public int stepsIndex = 0;
        public UnityEngine.Events.UnityEvent GoNextStep;

        public void ApplyNext()
        {
            if (!AllFilled())
                return;

            GoNextStep.Invoke();
        }

        /// <summary>
        /// Rules tagged with other step indices are ignored, and if none match the result is true.
        /// The loop returns false as soon as a group leaves allFilled false.
        /// </summary>
        public bool AllFilled()
        {
            bool allFilled= true;
            for (int i = 0; i < groupRules.Length; i++)
            {
                for (int j = 0; j < groupRules[i].emptyPippets.rules.Length; j++)
                {
                    if(groupRules[i].emptyPippets.rules[j].stepsIndex== stepsIndex)
                    {
                        allFilled = allFilled && groupRules[i].emptyPippets.rules[j].completed;
                    }
                }

                if (!allFilled)
                    return false;
            }

            return allFilled;
        }
    }

}
