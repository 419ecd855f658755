/*
 * Holds the step index that NextStePTable passes to SetStepCompleted.
 */
using UnityEngine;

namespace ReversibleReactions {
   public class StepData : MonoBehaviour {
      public int stepIndex;
   }
}
