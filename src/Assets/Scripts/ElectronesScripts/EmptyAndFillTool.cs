/*
 * Lowers a beaker's liquid by a given amount, using the current first blend shape weight minus
 * that amount as the target.
 */
using UnityEngine;
using Template;
namespace Electrones
{
    public class EmptyAndFillTool : MonoBehaviour
    {
        public FillingSolotion beakerLiquid;
        public int currentIndex;
        public void DecreaseBeaker(float decreaseValue)
        {
            beakerLiquid.Decrease(beakerLiquid.fillSolotion.GetBlendShapeWeight(0) - decreaseValue);
        }

      
    }
}
