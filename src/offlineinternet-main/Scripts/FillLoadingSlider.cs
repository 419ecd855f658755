/*
 * Each time the object is enabled, any running tween on the image is killed and its fill reset to
 * zero before tweening toward 100 over speedFill seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Templete
{
    public class FillLoadingSlider : MonoBehaviour
    {
        public Image laoding;
        public float speedFill;

        void OnEnable()
        {
            laoding.DOKill();
            laoding.fillAmount = 0;
            Loading();
        }

        public void Loading()
        {
            laoding.DOFillAmount(100, speedFill);
        }
    }
}
