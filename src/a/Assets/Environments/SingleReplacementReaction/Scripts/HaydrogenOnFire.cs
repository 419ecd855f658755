/*
 * When the named flame object enters this trigger, plays the fire burst and sound clip 1 and
 * repositions the tools if an EventsManager exists. It then completes the current instruction with
 * a go-next prompt and sends an xAPI statement. Nothing limits this to one entry, so each entry
 * repeats all of it.
 */
using TMPro;
using UnityEngine;
using Template;

namespace SingleReplacementReaction
{
    public class HaydrogenOnFire : MonoBehaviour
    {
        #region Fields
        [SerializeField] private string objectName;
        [SerializeField] ParticleSystem fireBomb;
        #endregion

        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name == objectName)
            {
                fireBomb.Play();
                SoundSceneManager.instance.PlayClip(1);

                if(EventsManager.instance)
                    EventsManager.instance.RepostionTools();

                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext" , false, 4);

                XAPISender.instance.SendLRSEvent("Moved flam to tube" , "http://adlnet.gov/expapi/verbs/completed" , string.Empty);
            }
        }
    }
}
