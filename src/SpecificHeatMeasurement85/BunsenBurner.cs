/*
 * Simulates a gas burner. The 3D gas button toggles gas through SwitchGaz, and a trigger from the
 * object named lighter lights the flame only while gas is on. Lighting invokes onFire and cancels
 * the leak warning, and turning gas off invokes offFire if the flame was lit. Sound mute follows
 * the sfx setting unless StopSound(bool) overrides it.
 */
using System.Collections;
using UnityEngine;
using Template;
namespace SpecificHeatMeasurement85
{
    public class BunsenBurner : MonoBehaviour
    {
        public static BunsenBurner instance;
        [HeaderAttribute("on Play Values")]
        public bool isFiring = false;
        public UnityEngine.Events.UnityEvent onFire, offFire;
        [Header("Inspector Values")]
        public GameObject fireFlame;
        public Button3D gazButton;
        [SerializeField] Transform switchKey;
        [SerializeField] AudioClip gazSound, fireSound;
        AudioSource audioSource;
        const string LighterName = "lighter";
        private void Awake()
        {
            instance = this;
            audioSource = GetComponent<AudioSource>();
            gazButton.SwitchEvent.AddListener(() => SwitchGaz());
        }
        void Start()
        {
            SettingsManager.OnChangeSfx += SetMuteValue;
        }
        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        public void SwitchGaz()
        {
            // isClicked false selects the off branch, and StopAllCoroutines here cancels a pending
            // CheckGazleakage.
            if (!gazButton.isClicked)
            {
                if (isFiring)
                    offFire.Invoke();
                audioSource.Stop();
                StopAllCoroutines();
                isFiring = false;
                fireFlame.SetActive(false);
                // The key moves 0.02 along z on each off call and back on each on call, so its
                // pose stays right only while the calls alternate.
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + .02f);

            }
            else
            {
                StartCoroutine(CheckGazleakage());
                audioSource.PlayOneShot(gazSound);
                switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - .02f);
                MessageRobot.instance.ShowTextMessageWith("AlertUseLighterMessage", false, 4f);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Once the flame is lit, later lighter contacts are ignored until gas is turned off.
            if (isFiring)
                return;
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
        /// <summary>
        /// Warns only if ten seconds pass with gas on and no flame, since lighting or switching off
        /// stops this coroutine first.
        /// </summary>
        IEnumerator CheckGazleakage()
        {
            yield return new WaitForSeconds(10);
            if (!isFiring)
            {
                MessageRobot.instance.ShowTextMessageWith("GasLeakageMessage", false, 4f);
            }
        }
        private void SetMuteValue()
        {
            // A true Sfx setting mutes the source.
            audioSource.mute = SettingsManager.instance.Sfx;
        }
        public void StopSound(bool value)
        {
            audioSource.mute = value;
        }
        /// <summary>
        /// Restores the setting-driven mute after StopSound(bool).
        /// </summary>
        public void StopSound()
        {
            SetMuteValue();
        }


    }

}
