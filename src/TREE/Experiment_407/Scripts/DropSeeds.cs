/*
 * Animates seeds falling into a container. RotateToEmpty's startFill triggers the drop and its
 * endFill lowers the drag height limit. When either timer slider starts, every seed shrinks.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace AreAllSeedsTheSame384
{
    public class DropSeeds : MonoBehaviour
    {

        public Transform newParent, seedsParent;
        public float yOffset;
        public Transform[] seeds;
        public Transform[] seedsPoint;
        public SliderTime sliderTime, sliderTimeEn;
        public float speedDrop;
        public float newMinHighY;
        public float delay;

        RotateToEmpty rotateToEmpty;
        void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        void Start()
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

        /// <summary>
        /// Reparenting comes first and the world position is set after it, so the seed group lands
        /// yOffset below the current target's empty point; for example, an empty point at y 2 with
        /// a yOffset of 0.5 gives y 1.5. After delay seconds, each seed tweens to the point with
        /// the same index over speedDrop seconds, so seedsPoint must be at least as long as seeds.
        /// </summary>
        IEnumerator Drop()
        {
            seedsParent.SetParent(newParent);
            seedsParent.position = rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].posEmpty.position - new Vector3(0, yOffset, 0);
            yield return new WaitForSeconds(delay);
            for (int i = 0; i < seeds.Length; i++)
            {
                seeds[i].DOMove(seedsPoint[i].position, speedDrop);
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
