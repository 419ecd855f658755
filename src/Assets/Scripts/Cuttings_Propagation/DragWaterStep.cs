/*
 * Each DragWaterOnPot call lowers the water to the next level in decreaseValue and plays the pour
 * effect; calls past the array's end do nothing.
 */
using Template;
using UnityEngine;

namespace PropagationByCuttings
{
    public class DragWaterStep : MonoBehaviour
    {
        public FillingSolotion waterLiquid;

        public ParticleSystem waterEffect;

        public float[] decreaseValue;

        int index = 0;

        public void DragWaterOnPot()
        {
            if (index < decreaseValue.Length)
            {
                waterLiquid.Decrease(decreaseValue[index]);

                waterEffect.Play();

                index++;
            }
        }
    }
}
