/*
 * Toggle 3D button. Each press plays the click, flips isOn and invokes onEvent or offEvent for the
 * new state, then SwitchEvent. Sfx setting changes mute the sound.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [RequireComponent(typeof(AudioSource))]
    public class Button3DV1 : MonoBehaviour
    {
        public bool isOn;
        public UnityEvent onEvent;
        public UnityEvent offEvent;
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

        public void OnMouseDown()
        {
            PlaySoundButton();
            isOn = !isOn;
            if (isOn)
            {
                onEvent.Invoke();
            }
            else
            {
                offEvent.Invoke();
            }
            SwitchEvent.Invoke();
        }

        /// <summary>
        /// Flips isOn and raises SwitchEvent only, without onEvent or offEvent.
        /// </summary>
        public void ReturnButton()
        {
            PlaySoundButton();
            isOn = !isOn;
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
