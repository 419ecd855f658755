/*
 * Scene-wide sound effect player reached through a static instance. PlayClip stops the AudioSource
 * and then plays a clip as a one-shot, either from the inspector array by index or one passed in,
 * so a new clip cuts off the previous one. Mute follows SettingsManager.instance.Sfx on
 * OnChangeSfx.
 */
using UnityEngine;

namespace Template
{
    public class SoundSceneManager : MonoBehaviour
    {
        public static SoundSceneManager instance;

        AudioSource audioSource;
        [SerializeField]
        AudioClip[] clips;
        void Awake()
        {
            instance = this;
            audioSource = GetComponent<AudioSource>();

            SettingsManager.OnChangeSfx += SeValue;
        }

        void Start()
        {
            // Skipped when no SettingsManager instance exists yet, since SeValue reads from it.
            if (SettingsManager.instance)
                SeValue();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }
        public void PlayClip(int index)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clips[index]);
        }
        public void PlayClip(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }

        public void StopAudio()
        {
            audioSource.Stop();
        }

        private void SeValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }
    }
}
