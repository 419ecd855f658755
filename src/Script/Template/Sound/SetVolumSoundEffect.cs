/*
 * Mutes or unmutes the sibling AudioSource to match SettingsManager.instance.Sfx, once in Start
 * and on every OnChangeSfx event; a true Sfx value mutes it.
 */
using UnityEngine;

namespace Template
{
    public class SetVolumSoundEffect : MonoBehaviour
    {
       private AudioSource source;

        void Awake()
        {
            source = GetComponent<AudioSource>();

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

        private void SeValue()
        {
            source.mute = SettingsManager.instance.Sfx;
        }
    }
}
