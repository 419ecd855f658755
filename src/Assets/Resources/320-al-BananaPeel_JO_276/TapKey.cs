/*
 * Clicking the tap toggles it, and isOpen, which ExperimentManager sets, decides which way. While
 * isOpen is false, a click turns the tap, starts the water particles and sound, unblocks dragging
 * on each banana and disables the tap's own collider. Once isOpen is true, a click stops the water
 * and sound, turns the tap back to its start angle, shows a notice and completes the instruction.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class TapKey : MonoBehaviour
    {
        public GameObject[] banana;
        public GameObject tapKey;
        public AudioSource waterSound;
        public Vector3 tapKeyPoint;
        Vector3 init;

        public ParticleSystem tapWater;

        public bool isOpen;

        private void Start()
        {
            // The starting angle is recorded so that closing returns the tap to this pose.
            init = tapKey.transform.rotation.eulerAngles;
        }


        void OnMouseDown()
        {
            if (!isOpen)
            {
                tapKey.transform.DORotate(tapKeyPoint, 2);
                tapWater.Play();
                waterSound.Play();

                foreach (var item in banana)
                {

                    item.GetComponent<BlockDragObjects>().UnBlockDarg();

                }
                // Turning the collider off blocks further clicks until ExperimentManager
                // re-enables it.
                tapKey.GetComponent<Collider>().enabled = false;

            }

            // This is a separate if rather than an else, but because the first branch leaves
            // isOpen false, only one branch runs per click.
            if (isOpen)
            {
                tapWater.Stop();
                waterSound.Stop();
                tapKey.transform.DORotate(init, 2);
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                ListInstructionsManager.instance.SetComplete();

            }

        }

    }
}
