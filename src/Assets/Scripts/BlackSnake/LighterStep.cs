/*
 * When the named object enters this trigger, it plays the flame effect, raises lighterEvent, sends
 * an LRS event and completes step 9. Every matching entry repeats all of these actions.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace BlackSnake
{
    public class LighterStep : MonoBehaviour
    {
        #region SepificFieldsNames
        [SerializeField]
        string objectName;

        public ParticleSystem felmsInDishEffect;

        public ParticleSystem lighter;

        public UnityEvent lighterEvent;
        #endregion

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(objectName))
            {
                felmsInDishEffect.Play();
                lighterEvent.Invoke();
                XAPISender.instance.SendLRSEvent("Light The Mixture", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                StepsOrderTemplate.instance.SetStepCompleted(9);
            }
        }
    }
}
