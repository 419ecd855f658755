/*
 * FillGraduate raises this cylinder's fill by value and lowers the hydroxide fill to
 * hydorxideValue below its current level. It then plays the effect and sets isFill, which
 * EmptyGraduateObject checks before emptying.
 */
using Template;
using UnityEngine;
namespace EnzymeReaction_DORDEREN_21
{
    public class FillGraduateCylinder : MonoBehaviour
    {
        FillingSolotion graduateFill;
        public FillingSolotion hydorxideFill;
        public ParticleSystem effect;
        public bool isFill;
        public float value;
        public float hydorxideValue = 10;
        void Start()
        {
            graduateFill = GetComponent<FillingSolotion>();
        }
        public void FillGraduate()
        {
            graduateFill.Increase(value);
            // The target is read from blend shape 0. For example, a weight of 60 with
            // hydorxideValue 10 gives Decrease(50).
            hydorxideFill.Decrease(hydorxideFill.fillSolotion.GetBlendShapeWeight(0) - hydorxideValue);
            effect.Play();
            isFill = true;
        }
        
    }
}
