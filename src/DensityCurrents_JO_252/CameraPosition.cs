/*
 * Moves this UI element to a preset anchored position for the current language. Index 0 uses
 * cameraAR and index 1 uses cameraEN; any other index leaves the element where it is.
 */
using Template;
using UnityEngine;

namespace DensityCurrents_JO_252
{
    public class CameraPosition :MonoBehaviour
    {
        public Vector3 cameraAR, cameraEN;
           
        public void SetCameraViewPosition()
        {
            if (SettingsManager.instance.LanguageIndex==0)
            {
                GetComponent<RectTransform>().anchoredPosition = cameraAR;
            }
            if (SettingsManager.instance.LanguageIndex == 1)
            {
                GetComponent<RectTransform>().anchoredPosition =cameraEN;
            }
        }
    }
}
