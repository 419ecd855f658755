/*
 * Puts the current instruction's objects back to their starting state. ReDoStep picks the
 * RuleElemnet at ListInstructionsManager's currentIndex and writes its blend value back. It then
 * zeroes the EyeDropper counter, so the dropper count starts over. Pip2 and pip3 entries also
 * reset shape 0 of afterReact, and pip3 entries move moveObj onto pos.
 */
using Template;
using UnityEngine;

namespace DetectingFats
{
    /// <summary>
    /// One entry per instruction index. Its position in the array must equal the step it restores.
    /// </summary>
    [System.Serializable]
    public class RuleElemnet
    {
        public SkinnedMeshRenderer blendObject;
        public int blendIndex;
        public float blendVal;
        public float afterRaetVal;
        public bool isPip3;
        public bool isPip2;
        public GameObject moveObj;
        /// <summary>
        /// Shape 0 of this renderer is the one reset to afterRaetVal.
        /// </summary>
        public SkinnedMeshRenderer afterReact;
        public Transform pos;
    }
    public class ReDoRules : MonoBehaviour
    {
        public RuleElemnet[] ruleElemnet;

      private void ReDoStep()
        {
          
            // The array needs an entry at every index that can be current when this runs.
            // Otherwise this lookup throws.
            ruleElemnet[ListInstructionsManager.instance.currentIndex].blendObject.SetBlendShapeWeight(ruleElemnet[ListInstructionsManager.instance.currentIndex].blendIndex, ruleElemnet[ListInstructionsManager.instance.currentIndex].blendVal);
            EyeDropper.instance.counter = 0;
            if (ruleElemnet[ListInstructionsManager.instance.currentIndex].isPip2)
            {
                ruleElemnet[ListInstructionsManager.instance.currentIndex].afterReact.SetBlendShapeWeight(0, ruleElemnet[ListInstructionsManager.instance.currentIndex].afterRaetVal);
            }
            if (ruleElemnet[ListInstructionsManager.instance.currentIndex].isPip3)
            {
                ruleElemnet[ListInstructionsManager.instance.currentIndex].afterReact.SetBlendShapeWeight(0, ruleElemnet[ListInstructionsManager.instance.currentIndex].afterRaetVal);
                // World position is copied, so moveObj lands exactly on pos whatever its parent
                // is.
                ruleElemnet[ListInstructionsManager.instance.currentIndex].moveObj.transform.position = ruleElemnet[ListInstructionsManager.instance.currentIndex].pos.transform.position;


            }




            
        }
    }
}
