/*
 * Runs the spatula mixing step in the displacement experiment. During a SpoonRotate step, a
 * collider named otherName whose Collector materials are all done locks the spoon. It starts a
 * pause that, after waitTime, fades the renderer's colour and shrinks soulInCollector, and it
 * plays the mix animation. When the animation ends, the spoon is marked used, repositioning
 * returns after a one-second pause, and the current step record is reported to StepsOrderManager.
 * Both CorotinePause objects are created and started in Start and released in OnDestroy.
 */
using UnityEngine;
using Template;
using DG.Tweening;
using SpoonCollector;

namespace SingleDisplacementReaction82
{
    public class SpoonWithBeaker : MonoBehaviour
    {
        public string otherName;
        public Transform soulInCollector;
        public SkinnedMeshRenderer skinnedMeshRenderer;
        public Material newMaterial;
        public float waitTime;

        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        SpatulaMixAnmation spatulaMixAnmation;
        bool isUsed;
        bool isReady;
        CorotinePause corotinePause, corotinePause1;

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();

            repostionObject = GetComponent<RepostionObject>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        }

        private void Start()
        {
            // Each pause holds its own delay and callback. StartCorotinePause is only called
            // later, from the trigger and from AnimationEnd.
            corotinePause = new CorotinePause(waitTime, ChangeColorAndScale);
            corotinePause1 = new CorotinePause(1, EnableRepostion);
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
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.SpoonRotate && other.name.Equals(otherName) && !isUsed)
            {
                // The loop stops at the first unfinished material, so isReady is true only when
                // every material is done. An empty list leaves isReady at its previous value,
                // which is false at first.
                foreach (CollectorMaterial mat in other.GetComponent<SpoonCollector.Collector>().Materials)
                {
                    if (mat.isDone == false)
                    {
                        isReady = false;
                        break;
                    }
                    else
                    {
                        isReady = true;
                    }
                }


                if (isReady && !isUsed)
                {
                    dragGameObject.blockDrag = true;
                    repostionObject.enabled = false;
                    // The pause starts before the animation, so the colour change begins waitTime
                    // after contact while the mix is still playing.
                    corotinePause.StartCorotinePause();
                    spatulaMixAnmation.PlayMixAnimation(AnimationEnd);

                }
            }
        }

        void AnimationEnd()
        {
            // The spoon is marked used only when the animation ends, so it takes part in the
            // trigger until then.
            isUsed = true;
            spatulaMixAnmation.StopAnimation();
            spatulaMixAnmation.enabled = false;
            corotinePause1.StartCorotinePause();
            NextStep();

        }

        void NextStep()
        {
            StepData stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

        void ChangeColorAndScale()
        {
            // Both tweens last one second less than the rotation; for example, a 5-second rotation
            // gives a 4-second fade and shrink.
            skinnedMeshRenderer.material.DOColor(newMaterial.color, spatulaMixAnmation.timeInRotation - 1);
            soulInCollector.DOScale(0, spatulaMixAnmation.timeInRotation - 1);
        }

        void EnableRepostion()
        {
            repostionObject.enabled = true;
            // Turns repositioning on again and sets activeRepostion, once the mix has finished.
            repostionObject.activeRepostion = true;
        }

    }

}
