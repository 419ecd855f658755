/*
 * Simulates a magnesium strip that is first polished and then burned. Each touch from the object
 * named otherName moves the material's glossiness and metallic values part of the way toward
 * endMaterial, and the maxCount-th touch raises done. A touch from the object named
 * otherNameLighter lights the fire once and waits waitFire seconds. The strip then moves to
 * endPosition while shrinking to zero over durationBurn, and meanwhile effectsOnPlate turn on one
 * by one at equal intervals. Pausing stops every coroutine, and resuming restarts whichever wait
 * was running from its saved remaining time.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ElementAndCompound394
{
    public class MagnesiumEvent : MonoBehaviour
    {
        public string otherName;
        public Material endMaterial;
        /// <summary>
        /// Number of polishing touches needed; it also divides the blend so the last touch lands
        /// exactly on endMaterial.
        /// </summary>
        public int maxCount;

        [Space]
        public string otherNameLighter;
        public GameObject effects;
        public GameObject fire;
        public GameObject[] effectsOnPlate;

        public Transform endPosition;
        public float durationBurn;
        public float waitFire;

        /// <summary>
        /// Collider centre and size used once the strip sits in the stand.
        /// </summary>
        public Vector3 posColliderInSttand;
        public Vector3 sizeColliderInSttand;
        public UnityEvent done;
        public UnityEvent lighterDone;

        private RotateToEmpty rotateToEmpty;
        private MeshRenderer meshRenderer;
        private AudioSource audioSource;
        private BoxCollider boxCollider;
        private bool doneLighter;
        /// <summary>
        /// A float, so count / maxCount gives a fractional blend factor rather than integer
        /// division.
        /// </summary>
        private float count;
        private int index;
        private float invincibleTimeLeft;
        /// <summary>
        /// Remaining wait before the burn starts and remaining interval before the next plate
        /// effect, kept so a resume continues where the pause stopped.
        /// </summary>
        private float timeBeforPause;
        private float timeBeforPause1;
        /// <summary>
        /// Each flag is true while its wait is running or paused, telling PlayCortine which
        /// coroutine to restart.
        /// </summary>
        private bool cortineIsPlay;
        private bool cortineIsPlay1;
        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            meshRenderer = GetComponent<MeshRenderer>();
            audioSource = GetComponent<AudioSource>();
            boxCollider = GetComponent<BoxCollider>();
        }

        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = waitFire;
            // Splits the burn evenly across the plate effects: durationBurn 6 with 3 effects shows
            // one every 2 seconds, the last as the move ends.
            timeBeforPause1 = durationBurn / effectsOnPlate.Length;
            rotateToEmpty.startFill.AddListener(() =>
            {
                // When the strip starts filling, its drag-time collider editing is removed and the
                // collider is fixed to the stand values.
                Destroy(GetComponent<EditColliderWhenDrag>());
                boxCollider.center = posColliderInSttand;
                boxCollider.size = sizeColliderInSttand;
            });
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(StartFire());
            }

            if (cortineIsPlay1)
            {
                StartCoroutine(ActiveOnPLate());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName) && count < maxCount)
            {
                count++;
                // Each touch moves the current value by count/maxCount of the gap that is left.
                // Example with start 0, end 1 and maxCount 4: 0.25, then 0.625, then 0.90625, then
                // exactly 1.
                float count1 = (endMaterial.GetFloat("_Glossiness") - meshRenderer.material.GetFloat("_Glossiness")) * (count / maxCount);
                float count2 = (endMaterial.GetFloat("_Metallic") - meshRenderer.material.GetFloat("_Metallic")) * (count / maxCount);
                // meshRenderer.material is the renderer's own material instance, so the shared
                // material asset is left unchanged.
                meshRenderer.material.SetFloat("_Glossiness", meshRenderer.material.GetFloat("_Glossiness") + count1);
                meshRenderer.material.SetFloat("_Metallic", meshRenderer.material.GetFloat("_Metallic") + count2);

                audioSource.Play();
                if (count == maxCount)
                {
                    // done is raised here for polishing and again when the burn finishes.
                    done.Invoke();
                }
            }
            else if (other.name.Equals(otherNameLighter) && !doneLighter)
            {
                if (EventsManager.instance)
                {
                    // The lighter works once; step switching stays off until the burn move
                    // completes.
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                doneLighter = true;
                fire.SetActive(true);
                StartCoroutine(StartFire());
            }
        }

        IEnumerator StartFire()
        {
            cortineIsPlay = true;

            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;
                    // Inside the loop the value is above zero, so the condition already holds and
                    // each pass subtracts one frame's deltaTime.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                effects.SetActive(true);
                transform.DOScale(Vector3.zero, durationBurn);
                // Step switching returns and done is raised only when the move to endPosition
                // finishes.
                transform.DOMove(endPosition.position, durationBurn).OnComplete(() =>
                {
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder1();
                    }
                    done.Invoke();
                });
                // The plate effects start at the same moment as the burn tweens.
                StartCoroutine(ActiveOnPLate());
                lighterDone.Invoke();
                // Cleared only here, so a pause during the waitFire countdown restarts it on
                // resume. After this point a resume restarts only the plate chain; the tweens are
                // not coroutines and keep running through StopAllCoroutines.
                cortineIsPlay = false;
            }
        }

        /// <summary>
        /// Shows one plate effect per run and starts the next run, stopping once index reaches the
        /// number of effects.
        /// </summary>
        IEnumerator ActiveOnPLate()
        {
            int lenght = effectsOnPlate.Length;
            if (index < lenght)
            {
                cortineIsPlay1 = true;
                if (timeBeforPause1 > 0f)
                {
                    invincibleTimeLeft = timeBeforPause1;
                    while (invincibleTimeLeft > 0f)
                    {
                        timeBeforPause1 = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0);
                        invincibleTimeLeft -= Time.deltaTime;
                    }
                    effectsOnPlate[index].SetActive(true);
                    index++;
                    cortineIsPlay1 = false;
                    // Reset to a full interval for the next effect, since the loop above ran it
                    // down to zero.
                    timeBeforPause1 = durationBurn / lenght;
                    StartCoroutine(ActiveOnPLate());
                }
            }
        }
    }
}
