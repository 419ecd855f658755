/*
 * Simulates a gas burner with a gas switch, ignition by a lighter, and a gas-leak warning.
 * SwitchGaz runs whenever the Button3D toggles and reads its isClicked state: opening the gas
 * starts a 10 second leak check, and closing it stops the flame and any pending check. A lighter
 * entering the trigger ignites the burner only while gas is on. The static instance points to the
 * most recently awakened burner. SFX muting follows SettingsManager through an event that is
 * subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using Template;

namespace FactorsAffectingSolubilitySolidsInWater35
{
    public class BunsenBurner : MonoBehaviour
    {
        public static BunsenBurner instance;

        [Header("on Play Values")]
        public bool isFiring;
        /// <summary>
        /// onFire fires on ignition and offFire fires when the gas is closed while burning.
        /// </summary>
        public UnityEvent onFire, offFire;

        [Header("Inspector Values")]
        public GameObject fireFlame;
        public Template.Button3D gazButton;
    
        [SerializeField] Transform switchKey;
        [SerializeField] AudioClip gazSound,fireSound;

        AudioSource audioSource;
        const string LighterName = "lighter";
  
        void Awake()
        {
            instance = this;
            audioSource = GetComponent<AudioSource>();
            gazButton.SwitchEvent.AddListener(delegate { SwitchGaz(); });

        }
        private void Start()
        {
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        public void SwitchGaz()
        {
            // isClicked is already updated when this runs, so false means the gas has just been
            // turned off.
            if (!gazButton.isClicked)
            {
                if (isFiring)
                {
                    offFire.Invoke();
                }
                // Stops the leak check so that no warning appears after the gas is off.
                StopAllCoroutines();
                audioSource.Stop();
                isFiring = false;
                fireFlame.SetActive(false);
                // Moves the key back by the same 0.02 offset it moved when the gas was opened, so
                // the open and close steps must alternate.
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + 0.02f);
            }
            else
            {
                // If nothing ignites the burner within 10 seconds, CheckGazleakage shows the leak
                // warning.
                StartCoroutine(CheckGazleakage());
                audioSource.PlayOneShot(gazSound);
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - 0.02f);
                MessageRobot.instance.ShowTextMessageWith("AlertUseLighterMessage", false, 4f);
            }
        }
        private void OnTriggerEnter(Collider other)
        {

            // Contacts while already burning are ignored, so a lighter cannot ignite the burner
            // twice.
            if (isFiring)
                return;
                

            if (other.gameObject.name == LighterName && !gazButton.isClicked)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("ErrorGazButtonMessage", false, 4f);
            }
            else if(other.gameObject.name == LighterName)
            {
                // Cancels the pending leak warning because the gas is now burning.
                StopAllCoroutines();
                audioSource.PlayOneShot(fireSound);
                isFiring = true;
                fireFlame.SetActive(true);
                onFire.Invoke();
            }
        }
        IEnumerator CheckGazleakage()
        {
            yield return new WaitForSeconds(10f);
            // isFiring is checked again after the wait, so a burner that was lit in the meantime
            // shows no warning.
            if (!isFiring)
                MessageRobot.instance.ShowTextMessageWith("GasLeakageMessage", false, 4f);
        }
        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }
        /// <summary>
        /// Sets mute directly; the parameterless overload restores the value from the SFX setting.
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
