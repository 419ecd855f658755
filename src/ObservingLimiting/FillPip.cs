/*
 * Fills and reacts for a pipe or burette. IncreaseFill, called by BurretKey once per drop, raises
 * blend-shape weights and a liquid percentage. OnTriggerEnter applies the first ObjectRules entry
 * whose otherName matches the entering object. It shows bubbles and starts delayed activation of a
 * piece, and in the coroutine case also starts a second pause that completes the step. Both
 * CorotinePause instances are created in Start and released in OnDestroy.
 */
using DG.Tweening;
using Liquid;
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace ObservingLimiting
{
    public class FillPip : MonoBehaviour
    {
        public float ammountFill;
        /// <summary>
        /// Built without a callback; its function field is assigned just before each start to
        /// choose which piece appears.
        /// </summary>
        private CorotinePause corotinePause;
        /// <summary>
        /// Built with StepDone, so starting it leads to SetStepCompleted.
        /// </summary>
        private CorotinePause corotinePause1;
        public bool isburret;
        public SkinnedMeshRenderer pipFill;
        public SkinnedMeshRenderer burreteFill;
        public LiquidContainer pipFillLiquid;
        private float fill;
        private float burFill;
        private float burFillLiquid;
        public GameObject bubblesEffect;
        public GameObject activePicece;
        public GameObject bubblesEffect2;
        public GameObject activePicece2;
        public GameObject mgPicece;
        public ObjectRules[] objectRules;
        public GameObject[] mgPieceScale;
        void Start()
        {
            corotinePause = new CorotinePause(10);
            corotinePause1 = new CorotinePause(10, StepDone);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }
        private void OnTriggerEnter(Collider other)
        {
            foreach (var item in objectRules)
            {
                // Entries are checked in order and the first name match returns, so later rules
                // for the same name never apply.
                if (other.gameObject.name == item.otherName)
                {
                    // isCorotine is checked before isMg, so an entry with both set takes only the
                    // coroutine path.
                    if (item.isCorotine)
                    {
                        if(EventsManager.instance)
                        {
                            EventsManager.instance.DisableSwitchStepsOrder();
                        }
                        bubblesEffect.SetActive(true);
                        corotinePause.function = () => { ActivePicece (activePicece); };
                        corotinePause.StartCorotinePause();
                        corotinePause1.StartCorotinePause();
                    }else if(item.isMg)
                    {
                        bubblesEffect2.SetActive(true);
                        corotinePause.function = () => { ActivePicece (activePicece2); };
                        corotinePause.StartCorotinePause();
                        // Gravity lets the metal piece drop, while the scale pieces shrink to 0.1
                        // over 20 seconds.
                        mgPicece.GetComponent<Rigidbody>().useGravity = true;
                        foreach (var obj in mgPieceScale)
                        {
                            obj.SetActive(true);
                            obj.transform.DOScale(new Vector3(0.1f,0.1f,0.1f), 20);
                        }
                    }
                    foreach (var ite in item.iteractable)
                    {
                        ite.interactable = true;
                    }
                    return;
                }
            }

        }

        public void IncreaseFill()
        {
            // The burette weight rises by 1 per drop, and the pipe by 2 weight and 0.01 liquid.
            // Three drops give 3, 6 and 0.03.
            fill+=1;
            // burreteFill is set whether or not isburret is true; only the pipe update depends on
            // it.
            burreteFill.SetBlendShapeWeight(0, fill);
            burFill += 2;
            burFillLiquid += 0.01f;
            if (!isburret)
            {
                pipFill.SetBlendShapeWeight(0, burFill);   
                // The liquid container is optional; without one only the blend shape changes.
                if (pipFillLiquid)
                {
                    pipFillLiquid.fillAmountPercent = burFillLiquid;
                }
            }

        }
        void ActivePicece(GameObject obj)
        {
            obj.SetActive(true);
        }

        void StepDone() {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
