/*
 * Runs the timed melting stage of a fixing experiment. When this object is fixed while its partner
 * already is, the shared Timer starts. While the timer runs, Update maps elapsed time onto
 * material values, salt and ice scale, and this object's sinking height. When the timer ends,
 * GoNextStep starts a CorotinePause built with waitTime, whose callback NextStep completes the
 * step and hides the timer display. The per-frame animation runs only when isChangeMaterial is
 * set.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace WaterDrops1
{
    public class EventFixObject : MonoBehaviour
    {
        public FixObject otherFixObject;
        public GameObject timerGameObject;
        public Transform ice;
        public MeshRenderer salt;
        public Material saltNew;
        public float finalY;
        public float finalScaleXZ;
        public float finalScaleY;
        public float finalScaleIceY;
        public float waitTime;
        public bool isChangeMaterial;
        private FixObject fixObject;
        private ClampRanges clampRanges;
        private MeshRenderer meshRenderer;
        private CorotinePause corotinePause;
        private Vector3 curretScaleSalt;
        private float curretScaleIceY;

        private void Awake()
        {
            fixObject = GetComponent<FixObject>();
            clampRanges = GetComponent<ClampRanges>();
            meshRenderer = GetComponent<MeshRenderer>();
            // Starting scales are captured once, so Update works from the original size instead of
            // compounding each frame.
            if (salt)
            {
                curretScaleSalt = salt.transform.localScale;
            }
            if (ice)
            {
                curretScaleIceY = ice.localScale.y;
            }
        }

        private void Start()
        {
            // NextStep is handed to the pause helper as its callback, together with waitTime.
            corotinePause = new CorotinePause(waitTime, NextStep);
            corotinePause.StartEvents();
            fixObject.objectFixedEvent.AddListener(CheckFixObject);
            // Subscribes to the shared Timer's end event; the handler checks isChangeMaterial
            // before acting.
            Timer.instance.endTime.AddListener(GoNextStep);
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void Update()
        {
            if (!isChangeMaterial)
            {
                return;
            }
            if (!Timer.instance.timerIsRunning)
            {
                return;
            }
            if (!Timer.instance.gameObject.activeInHierarchy)
            {
                return;
            }
            // Progress rises from 0 to 1 as the timer counts down. With time 60 and 45 seconds
            // left, it is 0.25, so the salt shrinks by a quarter of finalScaleXZ and finalScaleY.
            float progress = 1.0f - Timer.instance.timeRemaining / Timer.instance.time;
            meshRenderer.material.SetFloat("_DetailNormalMapScale", progress);
            // The salt's metallic and gloss values scale from zero up to those of saltNew.
            salt.material.SetFloat("_Metallic", saltNew.GetFloat("_Metallic") * progress);
            salt.material.SetFloat("_GlossMapScale", saltNew.GetFloat("_GlossMapScale") * progress);
            salt.transform.localScale = new Vector3(
                curretScaleSalt.x - (progress * finalScaleXZ),
                curretScaleSalt.y - (progress * finalScaleY),
                curretScaleSalt.z - (progress * finalScaleXZ));
            ice.localScale = new Vector3(
               ice.localScale.x,
               curretScaleIceY - (progress * finalScaleIceY),
               ice.localScale.z);
            // Height is measured from the fix point rather than the current position, so the drop
            // is exactly progress * finalY.
            transform.localPosition = new Vector3(transform.localPosition.x, fixObject.fixPostion.point.localPosition.y - (progress * finalY), transform.localPosition.z);
        }

        private void CheckFixObject()
        {
            // Runs on each fix of this object. The timer starts only if otherFixObject already
            // reports isFixed, that is, on the second of the two fixes.
            Destroy(clampRanges);
            fixObject.fixPostion.GetComponent<BoxCollider>().isTrigger = false;
            if (otherFixObject.isFixed)
            {
                MessageRobot.instance.ShowTextMessageWith("TimerSpeedText", false, 0.2f);
                timerGameObject.SetActive(true);
                Timer.instance.StartTimer();
            }
        }


        private void GoNextStep()
        {
            // Only an instance with isChangeMaterial set reacts to the timer ending.
            if (isChangeMaterial)
            {
                corotinePause.StartCorotinePause();
            }
        }

        private void NextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
            timerGameObject.SetActive(false);
        }
    }
}
