/*
 * Runs the eye dropper used to add liquid to pipes. Picking it up sets inHand, plays the pick-up
 * sound and fills its Beaker by 40. While it is held and full, touching a Pip raises that pipe's
 * fill by increaseValue, empties the dropper and plays the empty sound. Each trigger entry while
 * held and full also bumps counter and restarts a 2 s timer, and when the timer ends the count
 * goes to StepsOrderManager.FillPipes. Releasing clears inHand and isFill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace DetectingFats
{
    public class EyeDropper : MonoBehaviour
    {
        public static EyeDropper instance;
        public Beaker fillSolotion;
        public string otherFillName;
        public string otherEmptyName;
        public float increaseValue;
        public int counter;
        public BuretteSounds buretteSounds;
        public bool fillWhenPickUp;
        public bool isFill;
        public bool inHand;
        AudioSource audioSource;
        new Collider collider;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            fillSolotion = GetComponent<Beaker>();
        }
        void Start()
        {
            instance = this;
            InitStart();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }

        private void InitStart()
        {
            isFill = false;
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (inHand && isFill)
            {
                // Restarting the timer means FillPipes sees the count only 2 s after the last
                // entry; for example, three entries each within 2 s of the previous one produce a
                // single report of 3.
                StopAllCoroutines();
                StartCoroutine(StopWait());
                FillAndEmpty(other);
                counter++;
            }
        }
        private void OnTriggerExit(Collider other)
        {
            if (!inHand)
            {
                isFill = false;
            }
        }
        void FillAndEmpty(Collider other)
        {
            if (inHand && !isFill)
            {
                // On pick-up isFill is false, since release clears it, so this branch always runs
                // then and other is not read.
                fillSolotion.Fill(40);
                isFill = true;
                PlaySound(buretteSounds.fill);

            }
            else
            {
                Pip p = other.GetComponent<Pip>();
                if (p != null && isFill && inHand)
                {
                    p.IncreaseFill(increaseValue);
                    fillSolotion.Empty(100);
                    isFill = false;
                    PlaySound(buretteSounds.empty);
                }
            }
        }


        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(2);
            StepsOrderManager.instance.FillPipes(counter, EventStepType.addEthanol);

        }
        /// <summary>
        /// Audio is muted whenever the Sfx setting is true.
        /// </summary>
        void SetMuteValue() { audioSource.mute = SettingsManager.instance.Sfx; }

        public void PlaySound(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }

        void OnMouseDown()
        {
            inHand = true;
            PlaySound(buretteSounds.pickUP);
            FillAndEmpty(collider);
        }
        private void OnMouseUp()
        {
            isFill = false;
            inHand = false;

        }
        [System.Serializable]
        public class BuretteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;

        }
    }
}
