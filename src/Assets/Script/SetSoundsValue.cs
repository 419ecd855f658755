/*
 * Plays a clip a limited number of times and keeps the AudioSource's mute state in line with the
 * instruction-sound setting. The mute state is refreshed on each enable and whenever
 * SettingsManager raises its change event.
 */
using UnityEngine;

namespace Template
{
    public class SetSoundsValue : MonoBehaviour
    {
        public AudioClip soundClip;
        AudioSource source;
        [SerializeField]
        private int countPlay;
        private void Awake()
        {
            source = GetComponent<AudioSource>();
            SettingsManager.OnChangeInsSound+=SeValue;

        }
        private void OnEnable()
        {
            PlaySound();
            SeValue();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeInsSound-=SeValue;
        }
        public void PlaySound()
        {
            if (countPlay>0)
            {
                source.PlayOneShot(soundClip);
                countPlay--;
            }
        }

        private void SeValue()
        {

            // Mute follows InstructionsSound directly, so a true value silences this source.
            source.mute = SettingsManager.instance.InstructionsSound;
        }
    }
}
