/*
 * Handles the spoon and spatula stage of dissolving salt in a beaker. Awake caches the sibling
 * components, and Start, which runs after Awake, subscribes to spoon.onOut and to the spatula's
 * endMix. Each spoonful delivered grows the beaker contents, and once the collector's current
 * material is used up, mixing is enabled. When this object then touches the collector, dragging
 * stops and the mix animation plays. When mixing ends the step is completed and per-step values
 * are reset.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace FactorsAffectingSolubilitySolidsInWater35
{
    public class EventAfterMixAndSpoon : MonoBehaviour
    {
        /// <summary>
        /// Instruction step indices that select which branch runs during mixing and filling.
        /// </summary>
        public int stepIndexMixBeaker, stepIndexFillSalt, stepIndexFillAndMix;
        public float scaleTime;
        public Vector3 saltScaleFinal;
        public SpoonCollector.Spoon spoon;
        public SpoonCollector.Collector collector;
        public SkinnedMeshRenderer skinnedMeshRenderer;
        public GameObject soulInBeaker;

        SpatulaMixAnmation spatulaMixAnmation;
        ClampDragObjects clampDragObjects;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhenDrag;
        DragGameObject dragGameObject;
        BoxCollider boxCollider;

        private void Start()
        {
            spoon.onOut.AddListener(ActiveMix);
            spatulaMixAnmation.endMix.AddListener(GoNextStep);
        }
        void Awake()
        {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            clampDragObjects = GetComponent<ClampDragObjects>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            boxCollider = GetComponent<BoxCollider>();
        }
        private void OnTriggerEnter(Collider other)
        {
           
            // Only the collector, matched by name, starts mixing.
            if (other.name.Equals(collector.gameObject.name))
            {
                clampDragObjects.enabled = false;
                repostionObject.enabled = false;
                rotateWhenDrag.enabled = false;
                rotateWhenDrag.enabled = false;
                // Turns the trigger into a solid collider and forces a drop, so the tool is
                // released before the animation runs.
                boxCollider.isTrigger = false;
                dragGameObject.OnMouseUp();
                InteractionTools.instance.ActiveAll();
                spatulaMixAnmation.PlayMixAnimation();
                if (ListInstructionsManager.instance.currentIndex == stepIndexMixBeaker)
                {
                    // On the mix-beaker step the contents shrink to nothing after 2s, then
                    // ResetScale hides them and restores scale 1.
                    soulInBeaker.transform.DOScale(Vector3.zero, scaleTime).SetDelay(2).OnComplete(ResetScale);

                }
                else
                {
                    // On other steps the contents settle at saltScaleFinal instead of
                    // disappearing.
                    soulInBeaker.transform.DOScale(saltScaleFinal, scaleTime).SetDelay(2);

                }
            }
        }
        void ActiveMix(Color color)
        {
            // Lowers blend shape 0 by 2 for each spoonful. Nothing here clamps it, so ten
            // spoonfuls from 100 give 80.
            skinnedMeshRenderer.SetBlendShapeWeight(0, skinnedMeshRenderer.GetBlendShapeWeight(0) -2);
            // Grows the contents by half over 1s, so a scale of 1 becomes 1.5 and then 2.25 after
            // the second spoonful.
            soulInBeaker.transform.DOScale(soulInBeaker.transform.localScale *1.5f, 1);
            if (isEndCollector())
            {
                spatulaMixAnmation.enabled = true;
                spoon.GetComponent<BoxCollider>().enabled = false;
                // On the fill-salt step, finishing the spoonfuls completes the step directly;
                // otherwise the spatula is unblocked for mixing.
                if (ListInstructionsManager.instance.currentIndex == stepIndexFillSalt)
                {
                    NextStep();
                }
                else
                {
                    spatulaMixAnmation.GetComponent<DragGameObject>().blockDrag = false;
                }
            }
        }
        void GoNextStep()
        {
            NextStep();
            ResetValues();
        }
        void NextStep()
        {           
            StepsOrderTemplate.instance.SetStepCompleted();
            rotateWhenDrag.enabled = true;
        }
        void ResetValues()
        {
            repostionObject.enabled = true;                      
            switch (ListInstructionsManager.instance.currentIndex)
            {
                // Step index 4 resets the material's counters so it can be filled again and
                // disables mixing.
                case 4:
                    collector.Materials[collector.currentIndex].numUsed = 0;
                    collector.Materials[collector.currentIndex].isDone = false;
                    spatulaMixAnmation.enabled = false;
                    break;
                // Step index 5 lets the collector be dragged again.
                case 5:                  
                    collector.GetComponent<DragGameObject>().blockDrag = false;
                    break;
                   
            }
        }
        void ResetScale()
        {
            soulInBeaker.SetActive(false);
            soulInBeaker.transform.localScale = Vector3.one;
        }
        bool isEndCollector()
        {
            // The material counts as finished when numUsed reaches maxNumUsed, for example 3 of 3.
            return collector.Materials[collector.currentIndex].numUsed >= collector.Materials[collector.currentIndex].maxNumUsed;

        }

    }
}
