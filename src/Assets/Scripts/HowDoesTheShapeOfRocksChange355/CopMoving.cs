/*
 * Runs a timed mixing step that starts when this object is clicked once it is ready. The click
 * starts the shared Timer, a looping side-to-side tween of before, a delayed swap of the active
 * and inActive objects, audio and the spatula mix animation. Each finished mix cycle replays the
 * animation while the timer runs. The first cycle to end after the timer stops restores position
 * and timer speed, stops sound and tween, completes step stepIndex and fires end. done makes the
 * click one-shot and also gates the speed button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Template;
using UnityEngine.UI;
using DG.Tweening;
using Liquid;

namespace HowDoesTheShapeOfRocksChange355
{
    public class CopMoving : MonoBehaviour
    {
        public UnityEvent end;
        public Button speed;
        public GameObject timerPanel;

        public int stepIndex;
        public float changeSpeed;
        public float timeForEnable;
        public GameObject[] active;
        public GameObject[] inActive;

        public Transform before;
        public float valueIncrement;
        public float time;

        [Space]
        [Header("optinal")]
        public FillingSolotion dustOnTop;
        public ColoringLiquid coloringLiquid;
        public Color color;
        public HighlightObject highlightObject;

        public bool ready { get; set; }

        private SpatulaMixAnmation spatulaMixAnmation;
        private AudioSource audioSource;
        private Vector3 pos;
        private Sequence sequence;
        private float initSpeed;
        private bool done;
        private bool isChangeSpeed;
        void Awake()
        {
            pos = this.transform.position;
            // Captured here so Endmix can restore the shared Timer's quickTime after the step.
            initSpeed = Template.Timer.instance.quickTime;
            spatulaMixAnmation = this.GetComponent<SpatulaMixAnmation>();
            audioSource = this.GetComponent<AudioSource>();
            spatulaMixAnmation.endMix.AddListener(Endmix);
            speed.onClick.AddListener(delegate
            {
                // The speed button works only once per step, and only after mixing has started.
                if (done && !isChangeSpeed)
                {
                    isChangeSpeed = true;
                    // Example: a changeSpeed of 2 turns a speedRotation of 4 into 2 and a dust
                    // fillingSpeed of 1 into 2.
                    spatulaMixAnmation.speedRotation /= changeSpeed;
                    if (dustOnTop)
                    {
                        dustOnTop.fillingSpeed *= changeSpeed;
                    }
                }
            });
        }

        private void OnMouseDown()
        {
            if (ready && !done)
            {
                done = true;
                if (coloringLiquid)
                {
                    coloringLiquid.Coloring(color);
                }
                timerPanel.SetActive(true);
                Template.Timer.instance.StartTimer();
                // Both end values are computed now. With before at local x 0 and valueIncrement
                // 0.1, it moves to 0.1, then to -0.1, and the yoyo loops until Kill in Endmix.
                sequence = DOTween.Sequence()
       .Append(before.DOLocalMoveX(before.localPosition.x + valueIncrement, time))
       .Append(before.DOLocalMoveX(before.localPosition.x - valueIncrement, time))
       .SetLoops(-1, LoopType.Yoyo);
                StartCoroutine(EnablePine());
                audioSource.Play();
                spatulaMixAnmation.PlayMixAnimation();
            }
        }
        private void Endmix()
        {
            // Depends on SpatulaMixAnmation raising endMix after each cycle, so mixing keeps
            // looping until the timer ends.
            if (Template.Timer.instance.timerIsRunning)
            {
                spatulaMixAnmation.PlayMixAnimation();
            }
            else
            {
                this.transform.position = pos;
                Template.Timer.instance.quickTime = initSpeed;
                audioSource.Stop();
                sequence.Kill();
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                if (coloringLiquid)
                {
                    coloringLiquid.Coloring(color, 0.01f);
                }
                end.Invoke();
            }
        }

        IEnumerator EnablePine()
        {
            yield return new WaitForSeconds(timeForEnable);
            foreach (var item in active)
            {
                item.SetActive(true);
            }
            foreach (var item in inActive)
            {
                item.SetActive(false);
            }
        }
    }
}
