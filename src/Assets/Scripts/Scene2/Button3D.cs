/*
 * Clickable 3D switch. Each mouse press activates obj, deactivates objOff, plays the click sound,
 * flips isClicked and then invokes SwitchEvent, so listeners see the new state. Sfx setting
 * changes mute the sound.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [RequireComponent(typeof(AudioSource))]
    public class Button3D : MonoBehaviour
    {
        [Header("On Objects")]
        [SerializeField] GameObject obj;
        [Header("Off Objects")]
        [SerializeField] GameObject objOff;
        public bool isClicked;
        public UnityEvent SwitchEvent;
        private AudioSource source;

        private void Awake()
        {
            source = GetComponent<AudioSource>();
            // Mute follows Sfx only after the setting changes; nothing reads it when the button
            // wakes.
            SettingsManager.OnChangeSfx += SeValue;
            if (SwitchEvent == null)
                SwitchEvent = new UnityEvent();
        }
        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }

        void OnMouseDown()
        {
            // obj and objOff are optional. Every press repeats the same activation and only
            // isClicked alternates.
            if (obj)
            {
                obj.SetActive(true);
            }

            if (objOff)
            {
                objOff.SetActive(false);
            }

            PlaySoundButton();
            isClicked = !isClicked;
            SwitchEvent.Invoke();
        }

        /// <summary>
        /// Used For Outside Call of Sound
        /// </summary>
        public void PlaySoundButton()
        {
            source.Play();
        }

        private void SeValue()
        {
            source.mute = SettingsManager.instance.Sfx;
        }
    }
}
