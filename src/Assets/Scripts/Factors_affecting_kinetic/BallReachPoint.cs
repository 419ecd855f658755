/*
 * Fires one UnityEvent per reach point when the IncrementTransform reports completion. Update
 * polls increment.complete, and Index, set from outside, selects which ReachPoint responds. Each
 * reach point fires at most once, and the shared flag is cleared afterwards so the next completion
 * can be detected.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Factors_affecting_kinetic
{
    [Serializable]    
    public class ReachPoint
    {
        public UnityEvent onReach;
        /// <summary>
        /// Set once onReach has fired, so this entry never fires again.
        /// </summary>
        public bool completed;
    }
  
    public class BallReachPoint : MonoBehaviour
    {
        public IncrementTransform increment;

        public ReachPoint[] reachPoint;
          
        int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
        void Update()
        {
             // Index must lie within reachPoint's bounds, because it is read every frame.
             if (increment.complete && !reachPoint[index].completed)
             {
                 reachPoint[index].onReach.Invoke();
                 reachPoint[index].completed = true;
                 Check();
             }
        }
        public void Check()
        {
            // Clears the shared completion flag so the next movement can raise it again.
            increment.complete = false;
        }
    }
}
