/*
 * Burner that lights when the gas Button3D is on and an object named "lighter" enters its trigger.
 * Each toggle of the gas button calls SwitchGaz. Turning gas off shuts everything down; turning it
 * on starts the gas sound, nudges the switch key and begins a 10-second leak check. That check
 * warns if no flame was lit in time. onFire and offFire let other objects react, and Sfx setting
 * changes mute the audio source.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class BunsenBurner : MonoBehaviour
    {
        public static BunsenBurner instance;

        [Header("Inspector Values")]
        public GameObject fireFlame;
        public Button3D gazButton;
        [SerializeField] Transform switchKey;
        [SerializeField] AudioClip gazSound;
        [SerializeField] AudioClip fireSound;

        [Header("on Play Values")]
        public bool isFiring;
        public UnityEvent onFire;
        public UnityEvent offFire;
        AudioSource audioSource;
        const string LighterName = "lighter";
        private void Awake()
        {
            instance = this;
            audioSource = GetComponent<AudioSource>();
            if (gazButton)
            {
                gazButton.SwitchEvent.AddListener(() => { SwitchGaz(); });
            }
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
            // Button3D flips isClicked before invoking SwitchEvent, so false here means the gas
            // was just turned off.
            if (!gazButton.isClicked)//live
            {
                // Cancels a pending leak check.
                StopAllCoroutines();

                if (isFiring)
                {
                    // offFire is raised only when a flame was actually lit.
                    offFire.Invoke();
                }
                audioSource.Stop();
                isFiring = false;
                fireFlame.SetActive(false);
                // Off moves the key +0.02 in local z and on moves it -0.02, so alternating toggles
                // return it to the same spot.
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + 0.02f);
            }
            else
            {
                StartCoroutine(CheckGazleakage());
                audioSource.Play();
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - 0.02f);
            }
        }
        private void OnTriggerEnter(Collider other)
        {
            if (isFiring)
            {
                return;
            }
            // A lighter with the gas off only shows ErrorGazButtonMessage for 4 seconds, and any
            // contact while already firing is ignored.
            if (other.gameObject.name == LighterName && !gazButton.isClicked)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("ErrorGazButtonMessage", false, 4f);
            }

            else if (other.gameObject.name == LighterName)
            {
                // Lighting cancels the leak check, so no leakage warning appears.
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
            if (!isFiring)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("GasLeakageMessage", false, 4f);
            }
        }

        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

        /// <summary>
        /// Overrides the Sfx mute until the next settings change calls SetMuteValue.
        /// </summary>
        public void StopSound(bool value)
        {
            audioSource.mute = value;
        }

        public void StopSound()
        {
            StopSound(true);
        }
    }
}
