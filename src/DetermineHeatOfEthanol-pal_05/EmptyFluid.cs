/*
 * Raises a FillingSolotion by 100 and shows an effect object, which hides again after
 * timeToRemoveEffect seconds.
 */
using Template;
using UnityEngine;
namespace DetermineHeatOfEthanol_pal_05
{
    public class EmptyFluid : MonoBehaviour
    {
        public FillingSolotion fillingSolotion;
        public GameObject effect;
        public void Switch()
        {
            fillingSolotion.Increase(100f);
            effect.SetActive(true);
            // Each call starts its own timer, so repeated calls each hide the effect on their own
            // schedule.
            StartCoroutine(InActive());

        }
        System.Collections.IEnumerator InActive()
        {
            yield return new WaitForSeconds(timeToRemoveEffect);
            effect.SetActive(false);
        }
        public float timeToRemoveEffect;
    }
}
