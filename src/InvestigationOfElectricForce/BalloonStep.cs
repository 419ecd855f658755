/*
 * Runs the charged-balloon step. Rubs with the wool object are counted up to maxCount and then
 * complete a step. EffectOnFix then plays the pepper and powder effect on a second camera. After
 * that, CompleteStep returns to the main camera, frees the balloon and completes the next step.
 */
using TMPro;
using UnityEngine;
using Template;
using DG.Tweening;
namespace InvestigationOfElectricForce
{
    public class BalloonStep : MonoBehaviour
    {
        public string woolName;
        public GameObject balloon;
        public GameObject powderAfterEffect;
        public GameObject powderBeforeEffect;
        public GameObject[] pepperDrips;
        public ParticleSystem pepperEffect;
        public Color colorAfterEffect;
        public Color colorBeforeEffect;
        public Color colorPepperEffect;
        public TextMeshProUGUI text;
        public int maxCount;
        CorotinePause Corotine;
        int count;

        void Start()
        {
            // CompleteStep is handed to this CorotinePause together with 8, and is reached only
            // through StartCorotinePause in EffectOnFix.
            Corotine = new CorotinePause(8, CompleteStep);
            Corotine.StartEvents();
        }
        private void OnDestroy()
        {
            Corotine.OnDestroyEvents();
        }
        private void OnTriggerEnter(Collider other)
        {
            // Contacts past maxCount are ignored, so this step completes exactly once.
            if (other.gameObject.name == woolName && count < maxCount)
            {
                count++;
                // The text shows maxCount first; with maxCount 5, it reads "5/2" after two rubs.
                text.text = maxCount.ToString() + "/" + count.ToString();
                if (count == maxCount)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
        }
        public void EffectOnFix()
        {
            // The null check lets this run in scenes that have no EventsManager.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            pepperEffect.Play();
            powderAfterEffect.SetActive(true);
            CameraLenseManager.instance.ShowSeconedCam();
            // These colour tweens all run over 7 seconds alongside the paused call to
            // CompleteStep.
            powderBeforeEffect.GetComponent<Renderer>().material.DOColor(colorBeforeEffect, 7);
            powderAfterEffect.GetComponent<Renderer>().material.DOColor(colorAfterEffect, 7);
            foreach (var item in pepperDrips)
            {
                item.SetActive(true);
                item.GetComponent<Renderer>().material.DOColor(colorPepperEffect, 7);
            }
            Corotine.StartCorotinePause();
        }
        void CompleteStep()
        {
            CameraLenseManager.instance.SwitchToMainCam();
            balloon.GetComponent<RepostionObject>().activeRepostion = true;
            balloon.GetComponent<DragGameObject>().blockDrag = false;
            StepsOrderManager.instance.SetStepCompleted();
            powderBeforeEffect.gameObject.SetActive(false);
        }
    }
}
