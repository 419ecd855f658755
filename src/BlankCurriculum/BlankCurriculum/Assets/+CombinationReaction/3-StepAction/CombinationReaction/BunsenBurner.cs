/*
 * Runs a burner whose gas is toggled by a 3D button and whose flame lights only when an object
 * named "lighter" enters its trigger while the gas is on. SwitchGaz and OnTriggerEnter share
 * isFiring and the button's isClicked flag. Turning the gas on starts a ten-second leak check,
 * lighting the flame cancels it, and turning the gas off clears the flame and any pending check.
 * onFire and offFire let other step scripts react. The audio mute follows the sound-effects
 * setting through a static event that is subscribed in Start and removed in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace CombinationReaction
{
    public class BunsenBurner : MonoBehaviour
    {

        /// <summary>
        /// Awake overwrites this on every instance, so the most recently awakened burner is the one
        /// reached through it.
        /// </summary>
        public static BunsenBurner instance = null;

        [Header("on Play Values")]
        public bool isFiring;
        public UnityEvent onFire;
        public UnityEvent offFire;

        [Header("Inspector Values")]
        public GameObject fireFlame;
        public Template.Button3D gazButton;
        [SerializeField]
        private Transform switchKey;
        [SerializeField]
        private AudioClip gazSound;
        [SerializeField]
        private AudioClip fireSound;

        AudioSource audioSource;

        const string LighterName = "lighter";


        void Awake()
        {
            instance = this;

            // Needs an AudioSource on the same GameObject, because every sound and mute call below
            // uses it.
            audioSource = GetComponent<AudioSource>();

            //add eventslistner to Gaz Button
            gazButton.SwitchEvent.AddListener(() => { SwitchGaz(); });
        }

        private void Start()
        {
            Template.SettingsManager.OnChangeSfx += SetMuteValue;
        }

        private void OnDestroy()
        {
            Template.SettingsManager.OnChangeSfx -= SetMuteValue;
        }

        // switch on and off the gaz
        public void SwitchGaz()
        {
            // When the button is not clicked the gas is shut off. offFire is raised only if a
            // flame was lit, and StopAllCoroutines drops a pending leak warning.
            if (!gazButton.isClicked)
            {
                if (isFiring)
                {
                    offFire.Invoke();
                }
                StopAllCoroutines();
                audioSource.Stop();
                isFiring = false;
                fireFlame.SetActive(false);
                // Turning off moves the key +0.02 on z and turning on moves it -0.02, so the two
                // branches must alternate or the key drifts.
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + 0.02f);
            }

            else
            {
                StartCoroutine(CheckGazleakage());
                audioSource.PlayOneShot(gazSound);
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - 0.02f);
                Template.MessageRobot.instance.ShowTextMessageWith("AlertUseLighterMessage", false, 4f);
            }

        }

        //to illuminate the fire when touching it once opening the gas
        private void OnTriggerEnter(Collider other)
        {
            if (isFiring)
                return;
            // A lighter that touches the burner while the gas is off only shows an error, and the
            // flame stays out.
            if (other.gameObject.name == LighterName && !gazButton.isClicked)
            {
                Template.MessageRobot.instance.ShowTextMessageWithShareDB("ErrorGazButtonMessage", false, 4f);
                return;
            }

            if (other.gameObject.name == LighterName)
            {
                // Cancels the running CheckGazleakage, so no leak warning follows a successful
                // light.
                StopAllCoroutines();
                audioSource.PlayOneShot(fireSound);
                isFiring = true;
                fireFlame.SetActive(true);
                onFire.Invoke();


            }

        }
        IEnumerator CheckGazleakage()
        {
            yield return new WaitForSeconds(10);
            // Warns only if the gas has been on for ten seconds without being lit.
            if (!isFiring)
            {
                Template.MessageRobot.instance.ShowTextMessageWith("GasLeakageMessage", false, 4f);
            }
        }


        void SetMuteValue()
        {
            // The mute flag takes the Sfx setting as it is, without inverting it.
            audioSource.mute = Template.SettingsManager.instance.Sfx;
        }


        /// <summary>
        /// The bool overload forces a mute state, and the parameterless overload puts the mute back
        /// to the setting.
        /// </summary>
        public void StopSound(bool value)
        {
            audioSource.mute = value;
        }

        public void StopSound()
        {
            SetMuteValue();
        }


    }
}
