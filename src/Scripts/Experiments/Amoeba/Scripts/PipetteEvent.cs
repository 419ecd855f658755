/*
 * Grows a splash object with a 1.5-second scale tween. The plain version also completes stepIndex.
 * The step is marked complete when the tween starts, not when it ends.
 */
using UnityEngine;
using DG.Tweening;
namespace living_organisms_composed
{
    public class PipetteEvent : MonoBehaviour
    {
        public GameObject splash;
        public int stepIndex;

        public void SplashScale()
        {
            splash.transform.DOScale(new Vector3(.2f, .2f, .2f), 1.5f);

            Template.StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }


        public void SplashScaleWithCover()
        {
            splash.transform.DOScale(new Vector3(.3f, .4f, .5f), 1.5f);
        }
    }

}
