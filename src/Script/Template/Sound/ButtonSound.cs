/*
 * Plays the common button click clip as a one-shot on the sibling AudioSource, reachable through a
 * static instance. The source's mute follows SettingsManager.instance.Sfx: it is applied in Start
 * and again whenever OnChangeSfx fires, with the handler removed in OnDestroy.
 */
using UnityEngine;

namespace Template
{
    public class ButtonSound : MonoBehaviour
    {
        public static ButtonSound instance;

        public AudioClip ButtonSoundClip;

        AudioSource source;

        private void Awake()
        {
            source = GetComponent<AudioSource>();
            instance = this;


            SettingsManager.OnChangeSfx += SeValue;
        }
        void Start()
        {
            SeValue();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }
        public void PlaySoundButton()
        {
            source.PlayOneShot(ButtonSoundClip);
        }

       private void SeValue()
        {
            source.mute = SettingsManager.instance.Sfx;
        }
    }
}
