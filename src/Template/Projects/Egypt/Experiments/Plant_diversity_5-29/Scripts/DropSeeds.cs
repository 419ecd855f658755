/*
 * Drops a group of seeds when RotateToEmpty raises startFill. The group is moved under newParent
 * and placed yOffset below the current target's empty point. After a delay, each seed is tweened
 * to its matching point. endFill raises the lower height limit of ObjectHight. Either language
 * slider's startTimer makes every seed play ShrinkObject.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ScienceSkillClassification528
{
    public class DropSeeds : MonoBehaviour
    {
         public Transform newParent;
         public Transform seedsParent;
         public float yOffset;
        public Transform[] seeds;
        public Transform[] seedsPoint;
        public SliderTime sliderTime, sliderTimeEn;
        public float speedDrop;
        public float newMinHighY;
        public float delay;
        RotateToEmpty rotateToEmpty;
        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        private void Start()
        {
            rotateToEmpty.startFill.AddListener(StartDrop);
            rotateToEmpty.endFill.AddListener(ChangeHighY);
            sliderTime.startTimer.AddListener(StartTimer);
            sliderTimeEn.startTimer.AddListener(StartTimer);
        }
        void StartDrop()
        {
            StartCoroutine(Drop());
        }
        IEnumerator Drop()
        {
            seedsParent.SetParent(newParent);
            // For example, a posEmpty at y = 1.2 with yOffset 0.2 puts the group at y = 1.0, with
            // the same x and z.
            seedsParent.position = (rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].posEmpty.position - new Vector3(0, yOffset, 0));
            yield return new WaitForSeconds(delay);
            for (int i = 0; i < seeds.Length; i++)
            {
                // speedDrop is the tween length in seconds, not a speed. seedsPoint must be at
                // least as long as seeds.
                seeds[i].DOMove(seedsPoint[i].position, speedDrop, false);
            }
        }

        void ChangeHighY()
        {
            GetComponent<ObjectHight>().yHightMin = newMinHighY;
        }
        void StartTimer()
        {
            foreach (var item in seeds)
            {
                item.GetComponent<ShrinkObject>().Play();
            }
        }
    }
}
