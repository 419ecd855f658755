/*
 * Raises the beaker's fill when the named object enters this trigger while this object's first fix
 * slot is fixed. It lowers the fill again when that object leaves. isFilled pairs each raise with
 * one lowering.
 */
using UnityEngine;
using Template;

namespace Monosaccharides_and_Disaccharides
{
    public class CheckIfPipesInHolder : MonoBehaviour
    {
        public string otherName;
        public FillingSolotion beaker;
        FixObjectV1 fixObject;
        float currentValue;
        public float updateValue;
        bool isFilled;

        private void Start()
        {
            fixObject = GetComponent<FixObjectV1>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name== otherName){
                if(fixObject.fixObjectData[0].isFixed && !isFilled)
                {
                    currentValue = beaker.fillSolotion.GetBlendShapeWeight(0);
                    // The target is relative to the current blend weight: at 30 with updateValue
                    // 20, the fill heads to 50.
                    beaker.Increase(currentValue + updateValue); 
                    isFilled = true;
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if(other.gameObject.name== otherName){
                if(isFilled)
                {
                    currentValue = beaker.fillSolotion.GetBlendShapeWeight(0);
                    // Undoes the raise from the current weight: at 50 with updateValue 20, the
                    // fill heads to 30.
                    beaker.Decrease(currentValue - updateValue); 
                    isFilled = false;
                }
            }
        }
    }
}
