/*
 * When this cotton first enters an empty funnel's "CottonFixPoint" trigger, it re-enables all
 * interaction tools and marks the funnel as filled. It then swaps the old cotton for the funnel's
 * new one, completes step 4, and asks the experiment manager whether every cotton is now in place.
 */
using Template;
using UnityEngine;

namespace Porosity_and_permeability_modeling
{
    public class CottonEvent : MonoBehaviour
    {
        public GameObject oldCotton;

        public ExperimentManager experimentManager;

        public bool isDone;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "CottonFixPoint" && other.GetComponent<FunnelHelper>().isEmptyNow && !isDone)
            {
                InteractionTools.instance.ActiveAll();

                other.GetComponent<FunnelHelper>().isEmptyNow = false;

                other.GetComponent<FunnelHelper>().newCotton.SetActive(true);

                oldCotton.SetActive(false);

                isDone = true;


                StepsOrderTemplate.instance.SetStepCompleted(4);

                if (experimentManager)
                {
                    experimentManager.AllCottonsFixed();
                }
            }

        }
    }
}
