/*
 * Links the pouring beakers to the filter papers in the funnel through the startFill and endFill
 * events of each RotateToEmpty, subscribed in Awake. The first start of filling while isFull and
 * not isUsed tweens the solid in the first active filter paper to its target scale and local Y
 * over durationSolotion. Each end of filling frees every active paper for dragging, and in an
 * EmptyInFunnel step completes the step. FilterPaperAndFunel sets and clears isFull and isUsed.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace SolubilityConcept {
    public class filterFunnel : MonoBehaviour {
        public RotateToEmpty [ ] beakers;

        public GameObject [ ] FilterPaper;
        public float durationSolotion;

        /// <summary>
        /// isUsed makes the tween run only once per paper placement, until FilterPaperAndFunel
        /// clears it.
        /// </summary>
        public bool isFull,isUsed;
        private StepDataArray stepDataArray;

        void Awake () {
            stepDataArray = GetComponent<StepDataArray> ();
            foreach (RotateToEmpty beaker in beakers) {
                beaker.startFill.AddListener (StartFill);
                beaker.endFill.AddListener (EndFill);
            }
        }
        void StartFill () {
            if (isFull && !isUsed) {
                isUsed = true;
                for (int i = 0; i < FilterPaper.Length; i++) {
                    if (FilterPaper [ i ].activeSelf) {
                        FilterPaperAndFunel _FilterPaperAndFunel = FilterPaper [ i ].GetComponent<FilterPaperAndFunel> ();
                        _FilterPaperAndFunel.soulInFilterPaper.transform.DOScale (_FilterPaperAndFunel.scaleSoulInFilterPaper, durationSolotion);
                        _FilterPaperAndFunel.soulInFilterPaper.transform.DOLocalMoveY (_FilterPaperAndFunel.endYPos, durationSolotion);
                        break;
                    }
                }

            }
        }
        void EndFill () {

            for (int i = 0; i < FilterPaper.Length; i++) {
                if (FilterPaper [ i ].activeSelf) {
                    FilterPaper [ i ].GetComponent<DragGameObject> ().blockDrag = false;



                }
            }
            if (StepsOrderManager.instance.CurrentEvventType () == EventStepType.EmptyInFunnel) {
                NextStep ();
            }
                }

                void NextStep () {
                StepData stepData = stepDataArray.getStepData ();

                StepsOrderManager.instance.SetStepCompleted (stepData.eventStepType, stepData.stepIndex);
                stepDataArray.getStepData ().isEnd = true;

            }

        }
    }
