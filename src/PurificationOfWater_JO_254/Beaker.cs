/*
 * Handles the beaker in the water-purification steps. It skims oil down in stages, starts the
 * filter drip and flask fill, and clears picked-up tools.
 */
using UnityEngine;
using Template;
namespace PurificationOfWater_JO_254
{
    public class Beaker : MonoBehaviour
    {
        public FillingSolotion oil;
        public GameObject oilf;
        public float[] scaleValue;
        public int index;
        public FillingSolotion drip, flaskFill;
        public ParticleSystem particles;
        public GameObject spoon, oilDrip;
        /// <summary>
        /// Only works at instruction 6. Each call lowers the oil blend weight by scaleValue[index]
        /// and moves index on by one, so more calls than scaleValue has entries would index out of
        /// range.
        /// </summary>
        public void ScaleOil()
        {
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                var tmp = oil.fillSolotion.GetBlendShapeWeight(0);
                // For example, a weight of 50 with a step of 20 gives 30. A result below zero
                // hides the oil object.
                tmp = tmp - scaleValue[index];
                oil.Decrease(tmp);
                index++;
                if (tmp < 0)
                {
                    oilf.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Fills the flask and the drip to 100 and plays the particles in the same frame.
        /// </summary>
        public void FilterStep()
        {
            flaskFill.Increase(100);
            particles.Play();
            drip.Increase(100);
        }
        public void RemoveAll()
        {
            EventsManager.instance.RemovePicked();
            EventsManager.instance.RepostionTools();
        }
    }
}
