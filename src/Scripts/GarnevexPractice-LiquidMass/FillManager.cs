/*
 * Drives a burette-like object that, when dragged onto a matching LiquidBottleManager during its
 * step, locks dragging and runs a timed chain of squeeze, lower, release and return stages.
 * CorotinePause objects built in Start link the stages in order: Squeeze, then MoveDownInBeaker,
 * then Release, then UpAnimation. Each stage drives blend shape 0 of the renderer with DOTween,
 * and the release tweens call Fill on every update to grow the fluid mesh. Fill, capacity, isFull,
 * posYValue, scaleZValue and delayTime are shared across these stages. When the chain ends,
 * dragging is restored, fillEvent fires and the step's burette is marked filled.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Template;
using TMPro;
using EvvitiaTemplate;

namespace LiquidDensity
{
    public class FillManager : MonoBehaviour
    {
        /// <summary>
        /// Fill lowers the fluid only while its local Y is above this value.
        /// </summary>
        const float yFullPos = 0.0003f;
        const float zFullScale = 0.0085f;
        /// <summary>
        /// With yFullPos, this sets the range Normalize maps to 0..5 capacity: 0.00085 gives 0 and
        /// 0.0003 gives 5, so 0.000575 gives 2.5.
        /// </summary>
        const float yEmptyPos = 0.00085f;
        /// <summary>
        /// Local fluid heights that UpAnimation tweens to between its stages.
        /// </summary>
        const float yMidPos = 0.0003646535f;
        const float yBottPos = 0.00026f;
        public float fillSpeed = 0.002f;
        public GameObject fluid;
        /// <summary>
        /// Running targets seeded from the fluid transform in Start. Fill applies each value before
        /// advancing it, so the transform trails by one frame.
        /// </summary>
        float posYValue;
        float scaleZValue;
        bool isFull;
        SkinnedMeshRenderer burette;
        public MaterialType type;
        public bool isFilling;
        LiquidBottleManager bottle;
        AudioSource audioSource;
        [SerializeField]
        int Step;
        DragGameObject dragPipe;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhen;
        OrderObject order;
        [Range(0, 5)]
        public float capacity;
        /// <summary>
        /// Passed to the squeeze pause's constructor in Start as its delay.
        /// </summary>
        private float timeToSqueeze = 1;
        /// <summary>
        /// Set on the first accepted trigger and never cleared, so the fill chain starts once per
        /// object.
        /// </summary>
        bool fillonce;

        public AudioClip pickUPSound;
        public AudioClip dropSound;
        public AudioClip fillSound;
        public string fillName;
        public int lensIndex;
        public UnityEvent fillEvent;
        /// <summary>
        /// Caches sibling components and seeds the fluid targets; these must exist before
        /// OnTriggerEnter runs. Each stage gets its own CorotinePause with a delay and callback,
        /// and OnDestroy releases all five.
        /// </summary>
        void Start()
        {
            dragPipe = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            burette = GetComponent<SkinnedMeshRenderer>();
            order = GetComponent<OrderObject>();
            audioSource = GetComponent<AudioSource>();
            posYValue = fluid.transform.localPosition.y;
            scaleZValue = fluid.transform.localScale.z;
            squeeze = new CorotinePause(timeToSqueeze, Squeeze);
            squeeze.StartEvents();

            release = new CorotinePause(5f, Release);
            release.StartEvents();

            upAnaimation = new CorotinePause(4.5f, UpAnimation);
            upAnaimation.StartEvents();

            playInstraction = new CorotinePause(0.05f, PlayInstraction);
            playInstraction.StartEvents();

            moveDownInBeaker = new CorotinePause(5f, MoveDownInBeaker);
            moveDownInBeaker.StartEvents();
        }
        private void OnDestroy()
        {
            squeeze.OnDestroyEvents();
            release.OnDestroyEvents();
            upAnaimation.OnDestroyEvents();
            playInstraction.OnDestroyEvents();
            moveDownInBeaker.OnDestroyEvents();
        }


        /// <summary>
        /// Called once per tween update. With fillSpeed 0.002 and deltaTime 0.02, Y drops 0.00004
        /// and Z scale grows 0.00056, because scale advances 14 times as fast as position.
        /// </summary>
        public void Fill()
        {
            if (isFull)
            {
                return;
            }
            if (!fluid.activeInHierarchy)
            {
                fluid.SetActive(true);
            }
            if (fluid.transform.localPosition.y > yFullPos)
            {
                fluid.transform.localPosition = new Vector3(fluid.transform.localPosition.x, posYValue, fluid.transform.localPosition.z);
                posYValue -= fillSpeed * Time.deltaTime;
            }
            if (fluid.transform.localScale.z < zFullScale)
            {
                fluid.transform.localScale = new Vector3(fluid.transform.localScale.x, fluid.transform.localScale.y, scaleZValue);
                scaleZValue += (fillSpeed * 14) * Time.deltaTime;
            }

            capacity = Normalize(posYValue, yEmptyPos, yFullPos, 0, 5);

            // Capacity 4 corresponds to Y of about 0.00041. The value is snapped to 5 and written
            // as "5.00" to this type's volume text, and isFull makes later calls return at once.
            if (capacity >= 4)
            {
                isFull = true;
                capacity = 5;
                ClipBoardManager.instance.textVolumeTable[type].text = capacity.ToString("0.00");
            }
        }

        /// <summary>
        /// Linear remap. Because fromMax is below fromMin here, falling Y raises the result; inputs
        /// outside the range give results outside 0..5.
        /// </summary>
        float Normalize(float num, float fromMin, float fromMax, float toMin, float toMax)
        {
            return toMin + ((num - fromMin) / (fromMax - fromMin)) * (toMax - toMin);
        }

        private void OnTriggerEnter(Collider other)
        {
            // Runs for any collider, before the object is checked.
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }

            if (other.GetComponent<LiquidBottleManager>() == null)
            {
                return;
            }

            // Filling starts only while the object is being dragged, the bottle's type matches,
            // this is the current step and capacity is at most 0.1.
            if (dragPipe.isDraging)
            {
                // Stored even if a later check rejects this bottle.
                bottle = other.GetComponent<LiquidBottleManager>();

                if (bottle.type != type)
                {
                    return;
                }
                if (!StepsOrderManager.instance.IsCurrentStep(Step))
                {
                    return;
                }

                if (capacity > 0.1f)
                {
                    return;
                }

                if (type == MaterialType.Water)
                {
                    // The water lens is switched back to the main camera at the end of
                    // UpAnimation.
                    CameraLenseManagerV1.instance.CameraLenseMovement(lensIndex);
                }

                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                // Drag, repositioning and drag rotation stay off until the final timer in
                // UpAnimation restores them.
                dragPipe.blockDrag = true;
                repostionObject.activeRepostion = false;
                rotateWhen.enabled = false;
                isFilling = true;
                transform.position = bottle.fillingPos.transform.position;
                if (!fillonce)
                {
                    fillonce = true;
                    timeToSqueeze = 1;
                    squeeze.StartCorotinePause();
                }
            }
        }

        CorotinePause squeeze;
        CorotinePause upAnaimation;
        CorotinePause release;
        CorotinePause playInstraction;
        CorotinePause moveDownInBeaker;
        /// <summary>
        /// Blend shape 0 goes from 0 to 100 over 1.5 s, then the lowering stage is scheduled.
        /// </summary>
        void Squeeze()
        {
            playInstraction.StartCorotinePause();
            float tween = 0f;
            isFilling = true;
            DOTween.To(() => tween, x => tween = x, 100f, 1.5f).OnUpdate(() =>
            {
                burette.SetBlendShapeWeight(0, tween);
            }).OnComplete(() =>
            {
                moveDownInBeaker.StartCorotinePause();
            });
        }

        void MoveDownInBeaker()
        {
            playInstraction.StartCorotinePause();
            // World Y target, not local; the release stage follows the move.
            transform.DOMoveY(0.95f, 0.5f).OnComplete(() =>
            {
                release.StartCorotinePause()  ;
            });
        }
        /// <summary>
        /// Blend shape 100 to 0 over 1 s while Fill runs each update. Water then waits 4.5 s before
        /// UpAnimation; other types wait 0.01 s.
        /// </summary>
        void Release()
        {
            float tween = 100;
            playInstraction.StartCorotinePause();
            PlaySound(fillSound);
            DOTween.To(() => tween, x => tween = x, 0, 1).OnUpdate(() =>
            {
                burette.SetBlendShapeWeight(0, tween);
                Fill();

            }).OnComplete(() =>
            {
                if (type == MaterialType.Water)
                {
                    upAnaimation.time = 4.5f;
                }
                else
                {
                    upAnaimation.time = 0.01f;
                }
                upAnaimation.StartCorotinePause();
            });
        }
        /// <summary>
        /// Rotates the object over 2 s, then lowers the fluid to yBottPos. Further steps are
        /// chained through nested delayed sequences: squeeze and raise the fluid to yMidPos, wait
        /// 6.3 s, flip, wait 9 s for water or 3 s otherwise, release with Fill, then wait 5 s and
        /// restore.
        /// </summary>
        void UpAnimation()
        {
            playInstraction.StartCorotinePause();
            Sequence moveAway = DOTween.Sequence();
            moveAway.Append(transform.DORotate(new Vector3(0, 180), 2.0f));
            moveAway.Append(fluid.transform.DOLocalMoveY(yBottPos, 0.7f));
            if (type == MaterialType.Water)
            {
                delayTime = 6.5f;
            }
            else
            {
                delayTime = 0;
            }
            // An empty sequence with a delay acts as a timer. It starts alongside moveAway, so
            // with delay 0 the next squeeze overlaps the rotation.
            DOTween.Sequence().SetDelay(delayTime).OnComplete(() =>
            {
                playInstraction.StartCorotinePause();
                float tween = 0;
                DOTween.To(() => tween, x => tween = x, 100, 1).OnUpdate(() =>
                {
                    burette.SetBlendShapeWeight(0, tween);

                });

                fluid.transform.DOLocalMoveY(yMidPos, 0.7f);
                // delayTime is overwritten before each timer is created. Each SetDelay takes the
                // value at that moment.
                delayTime = 6.3f;

                DOTween.Sequence().SetDelay(delayTime).OnComplete(() =>
                {
                    playInstraction.StartCorotinePause();
                    transform.DORotate(new Vector3(180, 180), 2.0f);
                    if (type == MaterialType.Water)
                    {
                        delayTime = 9;
                    }
                    else
                    {
                        delayTime = 3;
                    }
                    DOTween.Sequence().SetDelay(delayTime).OnComplete(() =>
                    {
                        playInstraction.StartCorotinePause();
                        float rTween = 100;
                        DOTween.To(() => rTween, x => rTween = x, 0, 1).OnUpdate(() =>
                        {
                            burette.SetBlendShapeWeight(0, rTween);
                            // If isFull was already set during Release, these calls return at
                            // once.
                            Fill();
                        });
                        delayTime = 5f;
                        DOTween.Sequence().SetDelay(delayTime).OnComplete(() =>
                        {
                            fillEvent.Invoke();

                            dragPipe.blockDrag = false;
                            repostionObject.activeRepostion = true;
                            rotateWhen.enabled = true;
                            isFilling = false;

                            // Marks this object's step slot in the manager's array.
                            StepsOrderManager.instance.buretteFilled[order.stepIndexs] = true;
                            if (type == MaterialType.Water)
                            {
                                CameraLenseManagerV1.instance.SwitchToMainCam();
                            }
                            if (EventsManager.instance)
                            {
                                EventsManager.instance.EnableSwitchStepsOrder1();
                            }

                        });
                    });
                });
            });

        }

        /// <summary>
        /// Requested at the start of every stage; only water advances the step here.
        /// </summary>
        void PlayInstraction()
        {
            if (type == MaterialType.Water)
            {
                StepsOrderManager.instance.SetStepCompleted();
            }
        }

        public void PlaySound(AudioClip clip)
        {
            // Stops what the source is playing before the new clip starts.
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }

        float delayTime;
    }
}
