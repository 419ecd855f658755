/*
 * Models a burner with a gas switch and a flame that lights when an object named lighter touches
 * it. Turning the gas on starts a ten-second check that warns of a leak if no flame follows.
 * Lighting stops that check, shows the flame and raises onFire; turning the gas off raises offFire
 * if it was burning. Other scripts read the static instance set in Awake, and the audio mute
 * follows SettingsManager sfx changes.
 */
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetal
{
    public class BunsenBurner : MonoBehaviour
    {
        public static BunsenBurner instance;

        [Header("on Play Values")]
        public bool isFiring;
        public UnityEvent onFire;
        public UnityEvent offFire;



        [Header("Inspector Values")]
        public GameObject fireFlame;
        public Button3D gazButton;

        [SerializeField] private Transform switchKey;
        [SerializeField] private AudioClip gazSound;
        [SerializeField] private AudioClip fireSound;


        private AudioSource audioSource;

        const string LighterName = "lighter";
        void Awake()
        {
            // Each Awake overwrites this, so the last burner to wake becomes the one other scripts
            // reach.
            instance = this;
            audioSource = GetComponent<AudioSource>();
            gazButton.SwitchEvent.AddListener(() => { SwitchGaz(); });
        }

        void Start()
        {
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        public void SwitchGaz()
        {
            if (!gazButton.isClicked)
            {
                if (isFiring)
                {
                    offFire.Invoke();
                }
                // Cancels a pending leak warning so it cannot appear after the gas is off.
                StopAllCoroutines();
                audioSource.Stop();
                isFiring = false;
                fireFlame.SetActive(false);
                // The off and on branches shift the key by opposite 0.02 steps on local z.
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + 0.02f);
            }
            else
            {
                StartCoroutine(CheckGazleakage());
                audioSource.PlayOneShot(gazSound);
                
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - 0.02f);
                MessageRobot.instance.ShowTextMessageWith("AlertUseLighterMessage", false, 4f);
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // Once lit, further contacts are ignored until isFiring is cleared.
            if (isFiring) return;

            // Matching uses the exact GameObject name, so renaming the lighter object stops
            // ignition.
            if (other.gameObject.name == LighterName && !gazButton.isClicked)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("ErrorGazButtonMessage", false, 4f);
            }

            else if (other.gameObject.name == LighterName)
            {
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
                MessageRobot.instance.ShowTextMessageWith("GasLeakageMessage", false, 4f);
            }
        }

        void SetMuteValue()
        {
            // Assigns the Sfx setting straight to mute; StopSound() calls this to undo
            // StopSound(bool).
            audioSource.mute = SettingsManager.instance.Sfx;
        }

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
