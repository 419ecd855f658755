/*
 * Steps through a series of laser setups, one per LaserRule, chosen by count. While the glass slot
 * for the current count is fixed, the first click snaps the laser to that rule's movePoint. The
 * second click turns on its beams, plays the sound and raises the rule's done event. Reset
 * switches the beams off, clears both flags and advances count, after which SetPaperBack refers to
 * the rule just finished.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Template;

namespace RefractionOfLightInsideGlass397
{
    public class LaserHandle : MonoBehaviour
    {
        public FixObjectV1 glass;
        public LaserRule[] laserRules;
        private AudioSource audioSource;
        private bool isSetPos;
        private bool isTurnOn;
        private int count;
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }
        private void OnMouseDown()
        {
            if (glass.fixObjectData[count].isFixed)
            {
                if (!isSetPos)
                {
                    isSetPos = true;
                    transform.SetPositionAndRotation(laserRules[count].movePoint.position, laserRules[count].movePoint.rotation);
                    return;
                }
                if (!isTurnOn)
                {
                    isTurnOn = true;
                    foreach (GameObject item in laserRules[count].leasers)
                    {
                        item.SetActive(true);

                    }
                    audioSource.Play();
                    laserRules[count].done.Invoke();
                }

            }
        }

        public void Reset()
        {
            isSetPos = false;
            isTurnOn = false;
            foreach (GameObject item in laserRules[count].leasers)
            {
                item.SetActive(false);

            }
            // count indexes both laserRules and glass.fixObjectData, so Reset may run at most once
            // per rule.
            count++;
        }

        public void SetPaperBack()
        {
            // Uses count - 1, the rule Reset just finished, so it needs at least one Reset first.
            laserRules[count - 1].SetPaperPosBack();

        }
    }
}
