/*
 * Shows or hides an image depending on whether the current instruction is one of the listed
 * indices. On each next step, a listed step hides the image in the All experiment type and shows
 * it otherwise, and any other step hides it. Activating a hint shows the image in listed steps
 * whatever the type.
 */
using Template;
using UnityEngine;

namespace FluidFlow
{
    public class HidemImageWithNo : MonoBehaviour
    {
        public GameObject image;
        public int[] index;
        // Start is called before the first frame update
        void Start()
        {
            EventsManager.nextStep += SetImage;
            // HintButton.instance must already exist when Start runs, and again at OnDestroy.
            HintButton.instance.onActiveHint.AddListener(EnableImage);
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= SetImage;
            HintButton.instance.onActiveHint.RemoveListener(EnableImage);
        }

        void SetImage()
        {
            foreach(int i in index)
            {
                if (ListInstructionsManager.instance.currentIndex == i)
                {

                    if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.All)
                    {
                        image.SetActive(false);
                    }
                    else
                    {
                        image.SetActive(true);
                    }

                    // Stops at the first match, so duplicate indices do not change the result.
                    return;
                }

            }
            // Reached only when the current step is in none of the listed indices.
            image.SetActive(false);
        }

        private void EnableImage()
        {
            foreach (int i in index)
            {
                if (ListInstructionsManager.instance.currentIndex == i)
                {

                   // This does not hide the image outside listed steps, so a hint leaves the image
                   // as it was there.
                   image.SetActive(true);
                  
                }
        }

        }

    }
}
