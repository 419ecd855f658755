using UnityEngine;
using Liquid;
using UnityEngine.Events;
using Template;

namespace ChemicalEquation
{
    // this sricpt hneld when empty blue graduat and increment liquid
    // also when we empty beaker this script hundled
    public class GraduatedCylinder : MonoBehaviour
    {
        // if the graduate is done setup
        public bool isFill;
        [SerializeField]
        string otherName;
        [SerializeField]
        FillEmptyLiquid fillEmpty;
        [SerializeField]
        float scaleWeight;
        [SerializeField]
        float timeToFinishAnimation = 10f;
        [SerializeField]
        float incrmentSpeed = 0.7f;
        [SerializeField]
        float timeToMoveToNext = 5f;
        [SerializeField]
        Beaker currentBeaker;
        [SerializeField]
        int stepIndex;

        /// <summary>
        /// Starts draining and sets the scale to scaleWeight with two digits. If a TableUiReference
        /// is present, the step waits for its close button. If not, stepIndex is completed at once.
        /// </summary>
        public void EmptyBeaker()
        {
            fillEmpty.startDecrment = true;
            ScaleManager.instance.SetScaleCurrentWieght(scaleWeight, incrmentSpeed, 2);
            if (GetComponent<TableUiReference>()) {
                GetComponent<TableUiReference>().EnableTMpInput();
            }else
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
        public void StartIncrementLiquid()
        {
            // Only sets the flag. FillEmptyLiquid raises the liquid itself.
            fillEmpty.startIncrment = true;
        }
    }
}
