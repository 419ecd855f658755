/*
 * Pours from the graduate into a beaker once. The graduate's fill drops, the beaker's rises by
 * beakerValue, the water effect plays and the rotate target's fill flags move from its first other
 * object to its second.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class EmptyGraduate : MonoBehaviour
    {
        public Template.FillingSolotion graduateFill;
        public Template.FillingSolotion beakerFill;
        public ParticleSystem waterEffect;
        public GameObject beakerTwo;
        public Template.RotateToEmpty rotate;
        public float graduateValue;
        public float beakerValue;

        public bool completeFill;
        public bool isSeconedBeaker;

        private void Awake()
        {
            // For the second beaker, beakerTwo is locked against dragging and height control from
            // Awake on.
            if (isSeconedBeaker)
            {
                beakerTwo.GetComponent<Template.DragGameObject>().blockDrag = true;
                beakerTwo.GetComponent<Template.ObjectHight>().enabled = false;
            }
        }
        public void EmptyGraduateFill()
        {
            if (!completeFill)
            {
                // The amount passed is the current blend weight minus graduateValue; for example,
                // a weight of 80 and a graduateValue of 30 give 50.
                graduateFill.Decrease(graduateFill.fillSolotion.GetBlendShapeWeight(graduateFill.indexBlendshape) - graduateValue);
                beakerFill.Increase(beakerValue);
                waterEffect.Play();
                // completeFill makes later calls do nothing and is the flag
                // ExperimentManager.FillBeakers counts.
                completeFill = true;
                // otherObjects needs at least two entries.
                rotate.otherObjects[0].isFill = false;
                rotate.otherObjects[1].isFill = true;
            }
        }
    }
}
