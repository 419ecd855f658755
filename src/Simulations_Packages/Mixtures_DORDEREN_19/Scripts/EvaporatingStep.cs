/*
 * Completes the evaporation step during instruction 9 when the first named object enters this
 * trigger and the second enters later. The first contact shows spoon drips and sets isFill. The
 * second moves the drips to the dish, completes the step and disables the dish collider. isFill is
 * never cleared here, so the first contact only counts once.
 */
using UnityEngine;
using Template;

namespace Mixtures
{
    public class EvaporatingStep : MonoBehaviour
    {
        [SerializeField] string[] objectsName;
        [SerializeField] GameObject spoonDrips, dishDrips;
        [SerializeField] GameObject dish;
        bool isFill;
        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                if (other.gameObject.name == objectsName[0] && !isFill)
                {
                    spoonDrips.SetActive(true);
                    isFill = true;
                }

                if (other.gameObject.name == objectsName[1] && isFill)
                {
                    dishDrips.SetActive(true);
                    spoonDrips.SetActive(false);
                    StepsOrderTemplate.instance.SetStepCompleted();
                    dish.GetComponent<Collider>().enabled = false;
                }
            }
        }

    }
}
