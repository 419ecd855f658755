/*
 * Empties the graduate cylinder into the pipe once, after the cylinder reports filled.
 * EmptyGraduate disables the pipe's collider, starts this object's FillEmptyLiquid with 0.11,
 * decreases the graduate solution to 0, and clears the cylinder's isFill flag.
 */
using Liquid;
using Template;
using UnityEngine;
namespace EnzymeReaction_DORDEREN_21
{
    public class EmptyGraduateObject : MonoBehaviour
    {
        public GameObject pipe;
        public FillingSolotion pipFilling;
        FillEmptyLiquid pipFill;
        public FillGraduateCylinder fillGraduate;
        public FillingSolotion graduateSolotion;

        /// <summary>
        /// Once set, this keeps EmptyGraduate from running again, even if the cylinder is filled
        /// again.
        /// </summary>
        public bool isComplete;
        void Start()
        {
            pipFill = GetComponent<FillEmptyLiquid>();
        }
       public void EmptyGraduate()
        {
            if(fillGraduate.isFill && !isComplete)
            {
                pipe.GetComponent<Collider>().enabled = false;
                pipFill.StartFill(0.11f);
                graduateSolotion.Decrease(0f);
                isComplete = true;
                fillGraduate.isFill = false;
            }
        }
    }
}
