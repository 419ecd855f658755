/*
 * Raises the bowl's fill to ten above the blend-shape weight read in Start and reactivates the
 * tools.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16{
    public class FillBowl : MonoBehaviour
    {
        public Template.InteractionTools bowl;
        public Template.FillingSolotion bowlFill;
        private float currenValue;
        private float increaseValue;
        void Start()
        {
            currenValue = bowlFill.fillSolotion.GetBlendShapeWeight(0);
        } 

        public void UpdateFillBowl()
        {
            // The value is based on the starting weight, not the latest one, so every call passes
            // the same amount; for example, a starting weight of 20 gives 30 each time.
            increaseValue = currenValue + 10;
            bowlFill.Increase(increaseValue);
            bowl.ActiveAll();
        }
    }
}
