/*
 * Each click raises the stand by the next incrementValue entry, added to blend shape 0, and passes
 * the height index to ToolsManager. A click after the last entry lowers the stand to zero and
 * resets the height index to 0.
 */
using Template;
using UnityEngine;
namespace HorzMov_58
{
    public class StandMovement : MonoBehaviour
    {
        [SerializeField]
        public FillingSolotion stand;
        [SerializeField]
        public float[] incrementValue;
        int index;
        float value;
        void OnMouseDown()
        {
            IncreaseStandValue();
        }
        private void IncreaseStandValue()
        {
            if (index < incrementValue.Length)
            {
                value = stand.fillSolotion.GetBlendShapeWeight(0);
                stand.fillingSpeed = 30f; // for up soccer
                stand.Increase(value + incrementValue[index]);
                ToolsManager.instance.SetStandHight(index);
                // A click completes the instruction only while the instruction is at 3.
                if (ListInstructionsManager.instance.currentIndex == 3)
                    ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // Trace with three increments: clicks 1 to 3 use indexes 0, 1 and 2; click 4
                // resets, sets index 0 and then increments it to 1, so click 5 uses
                // incrementValue[1].
                index = 0;
                stand.Decrease(0);
                stand.fullAmmountFill = 0;
                stand.fillingSpeed = 60;
                ToolsManager.instance.SetStandHight(index);
            }
            index++;
        }
    }
}
