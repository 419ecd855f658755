/*
 * While instruction 3 is current, touching fillObject fills the spoon once. Touching emptyObject
 * while the spoon is filled empties it and reports step 3 complete to StepsOrderTemplate.
 */
using UnityEngine;
using Template;

namespace DecompositionReaction
{
    public class DragCopper : MonoBehaviour
    {


        [SerializeField]
        private string fillObject;
        [SerializeField]
        private string emptyObject;
        [SerializeField]
        private GameObject spoonFill;
        [SerializeField]
        private GameObject dishFill;
        [SerializeField]
        private bool isFill = false;


        void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 3)
            {
                if (other.gameObject.name == fillObject && !isFill)
                {
                    spoonFill.SetActive(true);
                    isFill = true;
                }


                // isFill is never cleared, so each later touch of emptyObject repeats the report.
                if (other.gameObject.name == emptyObject && isFill)
                {
                    spoonFill.SetActive(false);
                    StepsOrderTemplate.instance.SetStepCompleted(3);

                }

            }


        }


    }
}
