/*
 * Moves a filter paper from the funnel onto the scale. First contact with funnelName snaps the
 * paper onto onFunnel under the funnel's parent, marks the funnel full, frees the beaker for
 * dragging, swaps the mesh and sets the highlight; in a FillFunnel step it also completes the
 * step. After that, contact with weightName puts the paper on weightPoint with its original mesh.
 * Update then counts the readout up to the WeightForMaterial weight while answers and messages are
 * shown. After waitTime the step is completed and the funnel, the emptied beaker and the readout
 * are reset. filterFunnel reads soulInFilterPaper, scaleSoulInFilterPaper and endYPos to animate
 * the solid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using TMPro;

namespace SolubilityConcept {
    public class FilterPaperAndFunel : MonoBehaviour {
        public string funnelName;

        public string weightName;
        public TextMeshProUGUI weightText;

        public Transform onFunnel;

        public Transform weightPoint;
        [Space]
        public GameObject soulInFilterPaper;

        public Mesh newMesh;

        public Vector3 scaleSoulInFilterPaper;

        /// <summary>
        /// How far above weightPoint's height the solid is placed on the scale.
        /// </summary>
        public float soulPosY;

        /// <summary>
        /// The local Y that filterFunnel tweens the solid to while the funnel fills.
        /// </summary>
        public float endYPos;
        public float speedWeight;

        public float waitTime;
        [Space]
        public GameObject liquedBeakerEmpty;
        public filterFunnel filterFunnel;
        public DragGameObject dragGameObjectBeaker;

        public RepostionObject repostionObject;

        public GameObject [ ] answerInTable;
        public int indexJHighlight;

        public HighlightObject filterHighlightObject;

        StepDataArray stepDataArray;

        DragGameObject dragGameObject;

        Mesh initMesh;

        /// <summary>
        /// isUsed becomes true after the funnel contact and the scale branch requires it, so the
        /// paper must reach the funnel before the scale.
        /// </summary>
        bool isUsed;
        bool isWeight;

        float currentWeight;

        SpoonCollector.WeightForMaterial weightForMaterial;

        private void Awake () {

            stepDataArray = GetComponent<StepDataArray> ();
            dragGameObject = GetComponent<DragGameObject> ();
            repostionObject = GetComponent<RepostionObject> ();
            weightForMaterial = GetComponent<SpoonCollector.WeightForMaterial> ();

            // The mesh is saved here so the scale branch can restore it after the funnel swap.
            initMesh = GetComponent<MeshFilter> ().mesh;
        }

        void Update () {
            if (isWeight) {
                if (currentWeight < weightForMaterial.weight) {
                    currentWeight += Time.deltaTime * speedWeight;
                    weightText.text = currentWeight.ToString ("f2");
                } else {
                    // The whole-number part is followed by a fixed ".50". For example, 7.02 shows
                    // "7.50".
                    weightText.text = currentWeight.ToString ("f0") + ".50";
                    isWeight = false;
                }
            }
        }
        void OnTriggerEnter (Collider other) {
            if (other.name.Equals (funnelName) && !isUsed) {
                isUsed = true;
                InteractionTools.instance.ActiveAll ();
                transform.position = onFunnel.position;

                transform.SetParent (filterFunnel.transform.parent);

                filterFunnel.isFull = true;
                dragGameObject.blockDrag = true;
                dragGameObjectBeaker.blockDrag = false;
                // Makes repositioning return the paper to its spot on the funnel.
                repostionObject.SetInitPostion (onFunnel);
                repostionObject.enabled = true;
                GetComponent<MeshFilter> ().mesh = newMesh;
                filterHighlightObject.IndexJ = indexJHighlight;

                filterHighlightObject.SetObjectInActive (indexJHighlight);

                if (StepsOrderManager.instance.CurrentEvventType () == EventStepType.FillFunnel) {
                    StartCoroutine (NextStep (false));
                }
            } 
            else if (other.name.Equals (weightName) && isUsed ) {
                InteractionTools.instance.ActiveAll ();
              
                repostionObject.enabled = false;
                dragGameObject.blockDrag = true;

                transform.SetParent (other.transform.parent);

                transform.position = weightPoint.position;

                // Only Y changes, placing the solid soulPosY above weightPoint while X and Z are
                // kept.
                soulInFilterPaper.transform.position = new Vector3 (soulInFilterPaper.transform.position.x, weightPoint.position.y + soulPosY, soulInFilterPaper.transform.position.z);

                GetComponent<MeshFilter> ().mesh = initMesh;

               StartCoroutine (weightNumber ());

                StartCoroutine (NextStep (true));

            }
        }

        IEnumerator weightNumber (){
            isWeight = true;
             // Needs at least two entries in answerInTable.
             answerInTable [ 0 ].SetActive (true);
            answerInTable [ 1 ].SetActive (true);
            // The two robot messages appear only in a WeightingAfterFunnel step, four seconds
            // apart.
            if(StepsOrderManager.instance.CurrentEvventType () == EventStepType. WeightingAfterFunnel){
               MessageRobot.instance.ShowTextMessageWithSizeEXPType ("AlertWeightFilterPaperText",false,4, MessageSize.Samll, ExpiremntType.Instruction);
                 
               yield return new WaitForSeconds(4);
                MessageRobot.instance.ShowTextMessageWithSizeEXPType ("AlertWeightSaltText",false,4, MessageSize.Samll, ExpiremntType.Instruction);
            } 
        }
        /// <summary>
        /// With disableGameObject false the step completes after a zero-second wait. With true it
        /// completes after waitTime, followed by the reset.
        /// </summary>
        IEnumerator NextStep (bool disableGameObject) {
            if (disableGameObject) {
                yield return new WaitForSeconds (waitTime);
            }
            yield return new WaitForSeconds (0f);

            StepData stepData = stepDataArray.getStepData ();

            StepsOrderManager.instance.SetStepCompleted (stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData ().isEnd = true;

            if (disableGameObject) {
                this.gameObject.SetActive (false);
                // Clearing isFull and isUsed lets filterFunnel accept another paper and tween its
                // solid again.
                filterFunnel.isFull = false;
                filterFunnel.isUsed = false;

                liquedBeakerEmpty.GetComponent<Liquid.LiquidContainer>().fillAmountPercent=0;
                weightText.text = "00.00";

            }

        }



    }
}
