/*
 * Moves this UI element to cameraAR when the language index is 0 and to cameraEN when it is 1. Any
 * other index leaves it where it is, and a RectTransform is needed on the same object.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace StateOfMatter_DORDEREN_20
{
    public class CameraPosition : MonoBehaviour
    {
        public Vector3 cameraAR;
        public Vector3 cameraEN;
        public void SetCameraViewPosition()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                GetComponent<RectTransform>().anchoredPosition = cameraAR;
            }
            if (SettingsManager.instance.LanguageIndex == 1)
            {
                GetComponent<RectTransform>().anchoredPosition = cameraEN;
            }
        }
    }
}
