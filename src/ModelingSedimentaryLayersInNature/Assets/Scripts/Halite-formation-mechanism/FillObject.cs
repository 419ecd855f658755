/*
 * Pours from this container into another while RotateToEmpty reports pouring. On startFill it
 * raises increaseBeaker by increaseValue, lowers its own FillingSolotion by decreaseValue and
 * plays the water effect. On endFill it stops the effect and clears toEmpty.isFill.
 */
using Template;
using UnityEngine;

namespace Halite_formation_mechanism
{
    public class FillObject : MonoBehaviour
    {

       RotateToEmpty toEmpty;
        public FillingSolotion increaseBeaker;
        FillingSolotion fillingSolotion;
        public ParticleSystem waterEffect;
        public float increaseValue;
        public float decreaseValue;

        private void Start()
        {
            toEmpty = GetComponent<RotateToEmpty>();
            fillingSolotion = GetComponent<FillingSolotion>();
            toEmpty.startFill.AddListener(FillObjectLiquid);
            toEmpty.endFill.AddListener(StopFillLiquid);
        }

        public void FillObjectLiquid()
        {
            increaseBeaker.Increase(increaseValue);
            fillingSolotion.Decrease(decreaseValue);
            waterEffect.Play();        
        }

        public void StopFillLiquid()
        {
            waterEffect.Stop();
            toEmpty.isFill = false;
        }
    }

}
