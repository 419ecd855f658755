/*
 * Clicking this weight, while the apple scale total is not 8, lets every listed weight be dragged
 * and sent back again, sets the total to zero and moves both hands to point 3. At a total of 8 the
 * click does nothing, and AppleScaleManager.GoNextStep then disables this component.
 */
using Template;
using UnityEngine;

namespace Validate
{
    public class ReturnWeight : MonoBehaviour
    {
        // retuen the weight if once task is not complete
        public GameObject[] weight;

        public int indexDetecter;

        public AppleScaleManager scaleManager;
        void OnMouseDown()
        {
            for (int i = 0; i < weight.Length; i++)
            {
                if (scaleManager.sumWeight != 8)
                {
                    weight[i].GetComponent<RepostionObject>().activeRepostion = true;
                    weight[i].GetComponent<DragGameObject>().blockDrag = false;
                    weight[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                    scaleManager.sumWeight = 0;
                    scaleManager.TwoHands[0].GetComponent<MoveToPoint>().MoveTo(3);
                    scaleManager.TwoHands[1].GetComponent<MoveToPoint>().MoveTo(3);
                }
            }
        }
    }
}
