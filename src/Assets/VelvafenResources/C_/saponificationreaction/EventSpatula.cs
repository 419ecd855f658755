/*
 * Controls a stirring rod across up to three stirs into a beaker, with the stir count selecting
 * what each stir changes. When the rod's trigger touches the object named otherName, the rod is
 * released and locked and the mix animation plays. A tween for the current count then shrinks the
 * first layer, recolours the second, or clears the second and recolours the third to finish. While
 * the shared timer runs, Update also shrinks the first layer and tints the bottom of the second in
 * proportion to elapsed time. Step completion comes from the timer's end event, or from the third
 * stir's tween ending after the timer has stopped.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace saponificationreaction
{
    public class EventSpatula : MonoBehaviour
    {
        /// <summary>
        /// Seconds each stir tween waits before it starts.
        /// </summary>
        public float delayAfterRotate = 2f;
        /// <summary>
        /// Name of the collider object that counts as the stir target.
        /// </summary>
        public string otherName;
        public HighlightObject beakerHighlight;

        public Transform soulFirstStep;
        public MeshRenderer soulSecoundStep;
        public MeshRenderer soulSecoundStepBottom;
        public Material materialSecoundStep;
        public SkinnedMeshRenderer soulThiredStep;
        public GameObject numTrys;
        public TextMeshProUGUI numTrysText;
        /// <summary>
        /// Number of stirs for which the counter UI is shown on click and kept updated.
        /// </summary>
        public int maxTrys;
        public Color color;
        /// <summary>
        /// Set when the third stir's tween finishes; at instruction 8, the timer's end completes
        /// the step only once this is true.
        /// </summary>
        public bool isEnd;
        
        public UnityEvent endAllRotate;
        
        private SpatulaMixAnmation spatulaMixAnmation;
        private RotateWhenDrag rotateWhenDrag;
        private RepostionObject repostionObject;
        private DragGameObject dragGameObject;
        private BoxCollider boxCollider;
        
        /// <summary>
        /// Scale of the first layer captured in Awake; it is the start point of the timer-driven
        /// shrink.
        /// </summary>
        public Vector3 iniSsoulFirstScale;
        private Color initColorBottom;
        /// <summary>
        /// Stirs done so far; it selects the switch case and is compared with maxTrys.
        /// </summary>
        private int count;

        private void Awake()
        {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            boxCollider = GetComponent<BoxCollider>();
            repostionObject = GetComponent<RepostionObject>();
            iniSsoulFirstScale = soulFirstStep.localScale;
            initColorBottom = soulSecoundStepBottom.material.color;
        }

        private void Start()
        {
            // Registered at Start and removed only where this class completes the step at index 8
            // or through NextStep.
            Timer.instance.endTime.AddListener(NextStepfromTimer);
        }

        private void OnMouseDown()
        {
            if (count < maxTrys)
            {
                numTrys.SetActive(true);
            }
        }
        void Update()
        {
           
            if (Timer.instance.timerIsRunning)
            {
                // Before the first stir, scale follows the elapsed fraction: with time 30 and 15 s
                // remaining, t is 0.5, giving half the starting scale.
                if (count < 1)
                {
                    soulFirstStep.localScale = Vector3.Lerp(iniSsoulFirstScale, Vector3.zero,
                        1 - Timer.instance.timeRemaining / Timer.instance.time);
                }

                // Before the second stir, the bottom colour starts changing once two thirds of the
                // time remains and reaches color at zero. With time 30, 20 s remaining gives 0 and
                // 10 s remaining gives 0.5.
                if (count < 2)
                {
                    soulSecoundStepBottom.material.color = Color.Lerp(initColorBottom, color,
                        Mathf.InverseLerp(2f * Timer.instance.time / 3, 0, Timer.instance.timeRemaining));
                }
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == otherName)
            {
                // Calls the drag's mouse-up handler first, then disables the collider, rotation
                // and repositioning so the trigger cannot start another stir mid-animation.
                dragGameObject.OnMouseUp();
                boxCollider.enabled = false;
                rotateWhenDrag.enabled = false;
                repostionObject.enabled = false;

                dragGameObject.blockDrag = true;
                InteractionTools.instance.ActiveAll();
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
                switch (count)
                {
                    case 0:
                        soulFirstStep.DOScale(Vector3.zero, 4f).SetDelay(delayAfterRotate);
                        break;
                    case 1:
                        // The second stir recolours the second layer and fills the beaker
                        // highlight when its tween ends.
                        soulSecoundStep.material.DOColor(color, 4f).SetDelay(delayAfterRotate).OnComplete(() =>
                        {
                            beakerHighlight.FillMaterial();
                        });
                        break;

                    case 2:
                        soulSecoundStep.material.DOColor(Color.clear, 4f).SetDelay(delayAfterRotate);
                        // The third stir fades the second layer to transparent and the third to
                        // the second-step material's colour; its completion closure finishes the
                        // whole sequence.
                        soulThiredStep.material.DOColor(materialSecoundStep.color, 4f).SetDelay(delayAfterRotate)
                            .OnComplete(() =>
                            {
                                isEnd = true;
                                soulSecoundStep.gameObject.SetActive(false);
                                soulSecoundStepBottom.gameObject.SetActive(false);
                                // NextStep completes the step now only if the timer has stopped;
                                // otherwise NextStepfromTimer completes it when the timer ends.
                                NextStep();
                                endAllRotate.Invoke();
                                beakerHighlight.FillMaterial(); ;
                                // IndexJ is set before each SetObjectInActive call, for entries 1
                                // and 2.
                                beakerHighlight.IndexJ = 1;
                                beakerHighlight.SetObjectInActive(1);
                                
                                beakerHighlight.IndexJ = 2;
                                beakerHighlight.SetObjectInActive(2);
                                // Reparents the third layer under the beaker highlight's object so
                                // that it follows that transform.
                                soulThiredStep.transform.SetParent(beakerHighlight.transform);
                            });
                        break;
                }

                // count rises after the switch, so the cases see 0, 1 and 2 on the first three
                // stirs; any later count matches no case.
                count++;
                // Shows the number of the stir just done: with maxTrys 3, the text reads 1, 2, 3
                // and then stops changing.
                if (count - 1 < maxTrys)
                {
                    numTrysText.text = count.ToString();
                }
            }
        }

      
        void AnimationEnd()
        {
            rotateWhenDrag.enabled = true;
            repostionObject.enabled = true;
        
            // ResetBoxCollider turns the collider back on 0.5 s later, after rotation and
            // repositioning have been restored.
            StartCoroutine(ResetBoxCollider());
            // After the third stir count is 3, so dragging stays blocked and no hint appears;
            // earlier stirs unblock dragging and show the stir hint.
            if (count<= 2)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("RodStirText",false,4f,MessageSize.Samll,ExpiremntType.Non);
                dragGameObject.blockDrag = false;
            
            }
        }
        
        private IEnumerator ResetBoxCollider()
        {
            yield return new WaitForSeconds(.5f);
            boxCollider.enabled = true;
        }

        public void NextStepfromTimer()
        {
            // At instruction 8, a timer end completes the step only after the third stir, and the
            // listener is then removed. At any other index, every timer end completes a step and
            // the listener stays.
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                if (isEnd)
                {
                    Timer.instance.endTime.RemoveListener(NextStepfromTimer);
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
            else
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
           
        }
        private void NextStep()
        {
            // Called from the third stir's completion; while the timer still runs, completion is
            // left to NextStepfromTimer.
            if (!Timer.instance.timerIsRunning)
            {
                Timer.instance.endTime.RemoveListener(NextStepfromTimer);
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        
        
    }
}
