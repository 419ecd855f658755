/*
 * When the object named dishName enters the trigger, this re-activates the interaction tools if
 * they exist, hides the old cotton ball, shows the new one and reports the current step as
 * completed.
 */
using Template;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class Cotton : MonoBehaviour
    {

        public string dishName;
        public GameObject oldCottonBall;
        public GameObject newCottonBall;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == dishName)
            {
                // The null check lets this run in scenes that have no InteractionTools instance.
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }

                oldCottonBall.SetActive(false);
                newCottonBall.SetActive(true);
                StepsOrderTemplate.instance.SetStepCompleted();

            }
        }
    }
}
