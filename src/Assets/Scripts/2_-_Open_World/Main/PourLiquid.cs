/*
 * Plays a pouring sequence. StartEffect locks dragging and repositioning, tweens this object to
 * refPoint's position and then to its rotation, and starts the particle effect. StopEffect later
 * stops the particles and rotates the object back. The rotation restored is the one recorded in
 * Start, and dragging and repositioning come back only once that return rotation completes.
 * refPoint must be assigned, in the Inspector or through ReferncePoint, before StartEffect runs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Liquid
{
    public class PourLiquid : MonoBehaviour
    {

        [Header("Object name To Pour in ")]
        [SerializeField] private string otherName = "";

        [SerializeField, Space]
        private ParticleSystem pourEffect;

        [SerializeField, Header("Refernce Point , you can set it throw code "), Space]
        private Transform refPoint = null;

        /// <summary>
        /// tweenDuration is how long the particles play before the object turns back, not the
        /// length of a tween.
        /// </summary>
        [SerializeField, Space, Header("Tween Value")]
        private float tweenDuration = 2f;
        [SerializeField]
        private float particleDuration = 2f;
        [SerializeField]
        private float rotationDuration = 1f;
        [SerializeField]
        private float moveDuration = 1f;
        [SerializeField]
        private float resetRotation = 0.5f;

        [SerializeField, Space, Header("Template Scripts")]
        private DragGameObject dragGame;
        [SerializeField]
        private RepostionObject repostionObject;

        private Vector3 startRotation;
        public Transform ReferncePoint { get => refPoint; set => refPoint = value; }

        // Use this for initialization
        void Start()
        {
            // Captured once, so each pour is undone to the scene's starting pose.
            startRotation = this.transform.rotation.eulerAngles;
            ParticleSystem.MainModule mainModule = pourEffect.main;
            // The main module is a struct wrapper; assigning through this local copy still updates
            // the particle system.
            mainModule.duration = particleDuration;
        }
        public void StartEffect()
        {

            dragGame.blockDrag = true;
            repostionObject.enabled = false;
            Sequence sequence = DOTween.Sequence();
            // Move and rotate run one after the other, so the pour starts after moveDuration plus
            // rotationDuration.
            sequence.Append(this.transform.DOMove(refPoint.position, moveDuration)).Append(this.transform.DORotate(refPoint.rotation.eulerAngles, rotationDuration)).OnComplete(() => {
                pourEffect.Play();
                StartCoroutine(StopEffect());
            });
        }
        IEnumerator StopEffect()
        {

            yield return new WaitForSeconds(tweenDuration);
            pourEffect.Stop();
            transform.DORotate(startRotation, resetRotation).OnComplete(()=> {
                dragGame.blockDrag = false;
                repostionObject.enabled = true;
            });
        }
    }
}
