/*
 * Handles a bag that is first placed in a holder and then struck with a hammer. Touching the
 * object named otherName snaps the bag into bagPositionInEmpty, fills two solutions, shrinks the
 * gelatin in the cup and moves it toward axixGelatinInCup. After waitTimeGelatin it shows gelatin
 * in the bag. Touching the object named hummerName locks the hammer in place, plays its hit
 * animation and chains three pauses. After each of the first two, blend weight moves from the
 * second solution to the gelatin. After the third, the hammer is released and the step completes.
 * Each trigger acts once.
 */
namespace VolcanicEruption3
{
    using System.Collections;
    using DG.Tweening;
    using Template;
    using UnityEngine;

    public class Bag : MonoBehaviour
    {
        public string otherName;
        public string hummerName;
        public GameObject gelatinInBag;
        public FillingSolotion fillingSolotionGelatin;
        public FillingSolotion fillingSolotionFirst;
        public FillingSolotion fillingSolotionSecound;
        public Animator animatorHummer;
        public FixPostion fixPostion;
        public float deCreaseBlend;
        public Vector3 axixGelatinInCup;
        public float durationfirstHammer;
        public float durationHammer;
        public float durationGelatinInCup;
        public float waitTimeGelatin;
        public GameObject gelatinAnimation;
        public Transform gelatinInCup;
        public Transform bagPositionInEmpty;
        private DragGameObject dragGameObject;
        private Collider collider;
        private bool done;
        private bool doneHammer;
        private float bSW;
        private Vector3 initPosition;
        private Quaternion initRotation;
        private CorotinePause[] corotines;

        private void Awake()
        {
            // Pause 0 is the gelatin delay. Pause 1 uses durationfirstHammer, and pauses 2 and 3
            // use durationHammer. Pauses 1 to 3 are given their functions in DoRot.
            corotines = new CorotinePause[4];

            corotines[0] = new CorotinePause(waitTimeGelatin, GelatinFillingSolotoin);
            corotines[1] = new CorotinePause(durationfirstHammer);
            corotines[2] = new CorotinePause(durationHammer);
            corotines[3] = new CorotinePause(durationHammer);

            dragGameObject = GetComponent<DragGameObject>();
            collider = GetComponent<Collider>();
            // The start pose is captured here, and EndEmpty returns the bag to it.
            initPosition = transform.position;
            initRotation = transform.rotation;

        }
        private void Start()
        {
            foreach (CorotinePause corotine in corotines)
            {
                corotine.StartEvents();
            }
        }
        private void OnDestroy()
        {
            foreach (CorotinePause corotine in corotines)
            {
                corotine.OnDestroyEvents();
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Names are compared exactly, so a renamed or cloned object (for example one with a
            // "(Clone)" suffix) does not match.
            if (other.name.Equals(otherName))
            {
                if (!done)
                {
                    done = true;
                    GetComponent<RepostionObject>().enabled = false;
                    transform.DOMove(bagPositionInEmpty.position, 0.2f);
                    transform.DORotateQuaternion(bagPositionInEmpty.rotation, 0.2f);
                    fillingSolotionFirst.Increase(100f);
                    fillingSolotionSecound.Increase(100f);
                    gelatinInCup.transform.DOScale(0f, durationGelatinInCup);
                    gelatinInCup.transform.DOLocalMove(axixGelatinInCup, durationGelatinInCup);
                    corotines[0].StartCorotinePause();
                }
                // Returning here keeps one collider from triggering both branches.
                return;
            }

            if (other.name.Equals(hummerName))
            {
                if (!doneHammer)
                {
                    doneHammer = true;
                    animatorHummer.SetTrigger("hit");
                    DoRot(other);
                }
                return;
            }
        }
        private void GelatinFillingSolotoin()
        {
            gelatinInBag.SetActive(true);

            fillingSolotionGelatin.Decrease(0f);
        }

        public void EndEmpty()
        {
            gelatinAnimation.SetActive(false);
            // The bag rotates back first. Its move home and the re-enabling of RepostionObject
            // happen only after the rotation completes.
            transform.DORotateQuaternion(initRotation, 0.2f)
                .OnComplete(() =>
                {
                    transform.DOMove(initPosition, 0.4f);
                    GetComponent<RepostionObject>().enabled = true;
                });
        }
        private void DoRot(Collider other)
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            // The hammer stops repositioning and cannot be dragged. OnMouseUp releases any drag
            // already in progress, and its clamp is switched off so it can move to the fixed
            // point.
            other.GetComponent<RepostionObject>().enabled = false;
            other.GetComponent<DragGameObject>().blockDrag = true;
            other.GetComponent<DragGameObject>().OnMouseUp();
            other.GetComponent<ClampRanges>().enabled = false;
            // The bag's own collider is disabled, so no further triggers reach it until End
            // re-enables it.
            collider.enabled = false;
            other.transform.DOMove(fixPostion.point.position, 0.2f);
            animatorHummer.enabled = true;

            // Each function is assigned just before its pause starts, so the pauses run strictly
            // as 1 then 2 then 3 and ChangeBlend runs twice.
            corotines[1].function = () =>
            {
                ChangeBlend();

                corotines[2].function = () =>
                {
                    ChangeBlend();

                    corotines[3].function = () =>
                    {
                        other.GetComponent<RepostionObject>().enabled = true;
                        StartCoroutine(End());
                    };

                    corotines[3].StartCorotinePause();
                };

                corotines[2].StartCorotinePause();
            };

            corotines[1].StartCorotinePause();
        }

        private IEnumerator End()
        {
            yield return new WaitForSeconds(0.001f);
            collider.enabled = true;
            animatorHummer.enabled = false;
            NextStep();
        }


        private void ChangeBlend()
        {
            // Example: with a current weight of 80 and deCreaseBlend 30, Decrease is passed 50 and
            // the gelatin's Increase is passed 100 minus 50, which is 50. The two values passed
            // always sum to 100.
            bSW = fillingSolotionSecound.fillSolotion.GetBlendShapeWeight(fillingSolotionSecound.indexBlendshape);
            fillingSolotionSecound.Decrease(bSW - deCreaseBlend);
            fillingSolotionGelatin.Increase(100f - (bSW - deCreaseBlend));
        }

        private void NextStep()
        {
            // Uses the parameterless overload, which completes whatever step is current. The bag's
            // drag is then unlocked again.
            StepsOrderTemplate.instance.SetStepCompleted();
            dragGameObject.blockDrag = false;
        }
    }
}
