/*
 * Keeps this image hidden in the all-experiments mode until a click during one of its listed
 * instruction steps shows it. Disabling it clears the click flag, so the next enable in that mode
 * hides it again.
 */
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace FluidFlow
{
    public class EuqationImage : MonoBehaviour
    {
        public bool clicked;
        public List<int> steps;
        private void OnEnable()
        {
            if(SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.All && !clicked)
            {
                gameObject.SetActive(false);
            }
        }

        private void OnDisable()
        {
            clicked = false;
        }

        public void Clicked()
        {
            if(!gameObject.activeSelf && steps.Contains(ListInstructionsManager.instance.currentIndex))
            {
                clicked = true;
                gameObject.SetActive(true);
            }

        }
    }
}
