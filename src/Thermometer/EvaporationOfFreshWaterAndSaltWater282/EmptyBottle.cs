/*
 * Empties the liquid one more step each time the attached RotateToEmpty fires startFill, lowering
 * the FillEmptyLiquid floor by value for each pour.
 */
using Liquid;
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace EvaporationOfFreshWaterAndSaltWater282
{
    public class EmptyBottle : MonoBehaviour
    {
        public float value;
        RotateToEmpty rotateToEmpty;
        FillEmptyLiquid fillEmptyLiquid;

        int count;
        void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            fillEmptyLiquid = GetComponent<FillEmptyLiquid>();
            rotateToEmpty.startFill.AddListener(Empty);
        }
        private void Update()
        {

        }

        void Empty()
        {
            count++;

            // With value 0.25 the floor drops to 0.75 after the first pour and to 0.5 after the
            // second. Each empty starts from fullLimitValue.
            fillEmptyLiquid.lowLimitValue = 1 - value*count;
            fillEmptyLiquid.StartEmpty(fillEmptyLiquid.fullLimitValue);


        }


    }
}
