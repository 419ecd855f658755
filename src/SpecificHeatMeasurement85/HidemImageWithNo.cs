/*
 * Shows an image only at the listed instruction indices. On each nextStep it is shown there unless
 * the experiment type is All, and the hint button shows it there regardless of type.
 */
using Template;
using UnityEngine;
namespace SpecificHeatMeasurement85
{
    public class HidemImageWithNo : MonoBehaviour
    {
        public GameObject image;
        public int[] index;
        void Start()
        {
            EventsManager.nextStep += SetImage;
            HintButton.instance.onActiveHint.AddListener(EnableImage);
        }
        private void OnDestroy()
        {
            EventsManager.nextStep -= SetImage;
            HintButton.instance.onActiveHint.RemoveListener(EnableImage);
        }
        /// <summary>
        /// For example, with index [3, 5] at step 5, type All hides the image and any other type
        /// shows it; at step 4 it is hidden.
        /// </summary>
        void SetImage()
        {
            foreach (var item in index)
            {
                if (ListInstructionsManager.instance.currentIndex == item)
                {
                    if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.All)
                    {
                        image.SetActive(false);
                        return;
                    }
                    else
                    {
                        image.SetActive(true);
                        return;
                    }
                }

            }
            image.SetActive(false);
        }
        void EnableImage()
        {
            foreach (var item in index)
            {
                if (ListInstructionsManager.instance.currentIndex == item)
                {
                    image.SetActive(true);
                }

            }
        }
    }
}
