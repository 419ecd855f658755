/*
 * Plays or stops every particle system in effects together and shows the bunsen robot message for
 * two seconds. It re-enables the tube's RepostionObject once the object named bunsen leaves this
 * trigger.
 */
using UnityEngine;
using Template;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class FireEvent : MonoBehaviour
    {
        public ParticleSystem[] effects;
        public string bunsen;
        public GameObject tube;
        public void PlayEffects()
        {
            foreach (ParticleSystem itemEffect in effects)
            {
                itemEffect.Play();
            }
        }

        public void StopEffects()
        {
            foreach (ParticleSystem itemEffect in effects)
            {
                itemEffect.Stop();
            }
        }

        public void robotMessage()
        {
            MessageRobot.instance.ShowTextMessageWith("BunsenMessage", false, 2);
        }

        void OnTriggerExit(Collider other)
        {
            // Matches by exact GameObject name, so the object must be named exactly as the bunsen
            // field says.
            if (other.gameObject.name == bunsen)
            {
                tube.GetComponent<RepostionObject>().enabled = true;
            }
        }
    }
}
