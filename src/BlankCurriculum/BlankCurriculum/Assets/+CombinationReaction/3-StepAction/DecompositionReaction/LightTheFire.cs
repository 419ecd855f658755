/*
 * Starts heating when the burner fires while the dish is fixed. It shows the timer, starts the
 * dish's PlayEffects, locks the gas button and the lighter, and shows the focus canvas.
 */
using UnityEngine;
using Template;

namespace DecompositionReaction
{
    public class LightTheFire : MonoBehaviour
    {
        public FixObject fixObject;
        public AddDishToFire playEffect;
        public BunsenBurner bunsenBurner;
        public GameObject bunsenButton;
        public GameObject lighter;
        public GameObject foucsCanves;

        void Awake()
        {
            bunsenBurner.onFire.AddListener(FireEvent);
        }

        public void FireEvent()
        {
            if (fixObject.isFixed)
            {
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();
                // The coroutine runs on this component, so AddDishToFire's StopAllCoroutines on
                // pause does not stop it.
                StartCoroutine(playEffect.PlayEffects());
                bunsenButton.GetComponent<Collider>().enabled = false;
                lighter.GetComponent<Collider>().enabled = false;
                foucsCanves.SetActive(true);

            }
        }
    }

}
