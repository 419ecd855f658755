/*
 * Raises a beaker's fill level by updateValue when the named object enters this fixed holder, and
 * lowers it again when the object leaves. isFilled makes sure each entry is counted only once
 * before an exit.
 */
using Template;
using UnityEngine;
namespace ThecharacterizationOfCarbohydrates
{
    public class CheckIfPipesInHolder : MonoBehaviour
    {
        public string otherName;
        public FillingSolotion beaker;
        FixObjectV1 fixObject;

        float currentValue;
        public float updateValue;
        bool isFilled=false;
        private void Start()
        {
            fixObject = GetComponent<FixObjectV1>();
        }
        private void OnTriggerEnter(Collider other)
        {
            // Entry counts only while fixObjectData[0] reports fixed; the exit path does not check
            // this.
            if (other.gameObject.name == otherName && fixObject.fixObjectData[0].isFixed&&isFilled==false)
            {
                // The target value is built from the current blend-shape weight: at 20 with
                // updateValue 10, Increase receives 30.
                currentValue = beaker.fillSolotion.GetBlendShapeWeight(0);
                beaker.Increase(currentValue + updateValue);
                isFilled = true;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.gameObject.name == otherName&&isFilled==true)
            {
                currentValue = beaker.fillSolotion.GetBlendShapeWeight(0);
                beaker.Decrease(currentValue - updateValue);
                isFilled = false;
            }
        }
    }
}
