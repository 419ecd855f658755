/*
 * Lets the box be shaken twice by clicks once it is ready. Each shake plays the mix animation,
 * starts the sound after timeForSound and reveals pines after timeForEnable. inMove blocks clicks
 * until endMix reports the shake is finished. The first end shows a robot hint, and the second
 * completes step stepIndex.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace WhatDoIKnowAboutPine383
{
    public class BoxMoving : MonoBehaviour
    {
        public Rigidbody pineRB;
        public int stepIndex;
        public float timeForEnable;
        public float timeForSound;
        public string messageRobotKey;
        public GameObject[] pines;

        public bool ready { get; set; }
        private SpatulaMixAnmation spatulaMixAnmation;
        private AudioSource audioSource;
        private int count;
        private bool done;
        private bool inMove;
        void Awake()
        {
            audioSource = this.GetComponent<AudioSource>();
            spatulaMixAnmation = this.GetComponent<SpatulaMixAnmation>();
            spatulaMixAnmation.endMix.AddListener(Endmix);
        }

        private void OnMouseDown()
        {
            if (ready && !done && !inMove)
            {
                // After two finished shakes, further clicks do nothing.
                if (count < 2)
                {
                    inMove = true;
                    StartCoroutine(EnablePine());
                    StartCoroutine(PlaySound());
                    spatulaMixAnmation.PlayMixAnimation();
                }
            }
        }
        private void Endmix()
        {
            // count rises only here, when a shake has finished.
            count++;
            inMove = false;
            audioSource.Stop();
            if (count < 2)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotKey, false, 3f, MessageSize.Samll, ExpiremntType.Instruction);
            }
            else
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }

        IEnumerator PlaySound()
        {
            yield return new WaitForSeconds(timeForSound);
            audioSource.Play();
        }
        IEnumerator EnablePine()
        {
            yield return new WaitForSeconds(timeForEnable);
            // Example: with 6 pines, the first shake (count 0) shows 6 / 2 = 3, and the second
            // (count 1) shows all 6. count is read after the delay.
            for (int i = 0; i < (pines.Length / (2 - count)); i++)
            {
                pines[i].SetActive(true);
            }
        }
    }
}
