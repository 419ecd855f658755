/*
 * Completes the step numbered currentIndex on this scene's StepsOrderManager singleton.
 */
using Template;
using UnityEngine;

namespace chemical_reaction_29_Plis
{
    public class GoNextStep : MonoBehaviour
    {
        public int currentIndex;

        public void GoNext()
        {
            StepsOrderManager.instance.SetStepCompleted(currentIndex);
        }
    }
}
