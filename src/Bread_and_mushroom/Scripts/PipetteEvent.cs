/*
 * Tweens the splash object's scale over 1.5 seconds. SplashScale also completes step 9, while
 * SplashScaleWithCover only scales to a larger, uneven size.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace Bread_and_mushroom
{
    public class PipetteEvent : MonoBehaviour
    {

        public GameObject splash;



        public void SplashScale()
        {
            splash.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 1.5f);
            StepsOrderTemplate.instance.SetStepCompleted(9);
        }
        public void SplashScaleWithCover()
        {
            splash.transform.DOScale(new Vector3(0.3f, 0.4f, 0.5f), 1.5f);
        }
    }
}
