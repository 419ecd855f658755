/*
 * Moves an egg up and down along local Y with DOTween and reports the moves as completed steps.
 * GoUp runs once while HaveEgg is set: it flips the flask's points, calls Increase(100) on the
 * FillingSolotion on the same GameObject, and asks the flask to flip when the rise ends. CallCor
 * blocks step switching through EventsManager and runs GoDown a tenth of a second later. The first
 * GoDown removes the clamp components, rises, ends the paper's burn and then descends to
 * downPointEndY, marking stepIndexMoveEgg complete and re-enabling switching. After
 * SetFlaskDone(true), a descent only re-enables switching.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;

namespace AirMassesMovementModeling293JO
{
    public class EventEgg : MonoBehaviour
    {
        public float upPointY;
        public float downPointEndY;
        public float initPoint;
        public float durationEggMoveFirst;
        public float durationEggMove;
        public int stepIndexMoveEgg;
        public int stepIndexEndMoveEgg;

        bool haveEgg;
        /// <summary>
        /// Latched by the first successful GoUp, so the flask flip and the rise start at most once.
        /// </summary>
        bool goUp;
        /// <summary>
        /// Becomes true only in the OnComplete of the first descent to downPointEndY, not when that
        /// descent starts.
        /// </summary>
        bool isFirstDone;
        /// <summary>
        /// When true, GoDownTOEnd skips the descent and only re-enables step switching.
        /// </summary>
        bool flaskDone;


        public EventFlask eventFlask;
        public EventPaper eventPaper;

        public bool HaveEgg
        {
            get
            {
                return haveEgg;
            }
            set
            {
                haveEgg = value;
            }
        }

        FillingSolotion eggBlend;


        private void Awake()
        {
            eggBlend = GetComponent<FillingSolotion>();
        }

        public void GoUp()
        {
            if (haveEgg && !goUp)
            {
                goUp = true;
                eventFlask.FlipPoint();
                eggBlend.Increase(100);
                transform.DOLocalMoveY(upPointY, durationEggMove).OnComplete(() =>
                {
                    eventFlask.DoFlip();
                });

            }

        }

        public void CallCor()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            StartCoroutine(WaitGoDown());
        }

        IEnumerator WaitGoDown()
        {
            yield return new WaitForSeconds(0.1f);
            GoDown();
        }

        public void GoDown()
        {
          

            if (haveEgg)
            {
                if (!isFirstDone)
                {

                    // Both clamp components are removed together, guarded only by the presence of
                    // InputClamp.
                    if (GetComponent<InputClamp>())
                    {
                        Destroy(GetComponent<ClampDragObjects>());
                        Destroy(GetComponent<InputClamp>());
                    }
                    // The first descent first tweens to upPointY over durationEggMoveFirst and
                    // only then chains into GoDownTOEnd, while the fill increase and EndBurn start
                    // right away.
                    transform.DOLocalMoveY(upPointY, durationEggMoveFirst).OnComplete(()=>GoDownTOEnd());
                    eggBlend.Increase(100);
                    eventPaper.EndBurn();
                }
                else
                {
                    GoDownTOEnd();
                }
            }
        }
        void GoDownTOEnd()
        {
            if (!flaskDone)
            {
                eggBlend.Decrease(0);
                transform.DOLocalMoveY(downPointEndY, durationEggMove).OnComplete(() =>
                {
                    // Only the first completed descent marks stepIndexMoveEgg and re-enables
                    // switching, so later descents leave both alone.
                    if (!isFirstDone)
                    {
                        isFirstDone = true;
                        StepsOrderTemplate.instance.SetStepCompleted(stepIndexMoveEgg);
                        if (EventsManager.instance)
                        {
                            EventsManager.instance.EnableSwitchStepsOrder1();
                        }
                    }
                });
            }
            else
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
            }
        }
        /// <summary>
        /// Returns the egg to initPoint over durationEggMoveFirst. Step switching is re-enabled
        /// just before stepIndexEndMoveEgg is marked complete in the tween's OnComplete.
        /// </summary>
        public void GoDownTOEndInWater()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            transform.DOLocalMoveY(initPoint, durationEggMoveFirst).OnComplete(() =>
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
                StepsOrderTemplate.instance.SetStepCompleted(stepIndexEndMoveEgg);
            });
        }

        public void SetFlaskDone(bool isDone)
        {
            flaskDone = isDone;
        }
    }
}
