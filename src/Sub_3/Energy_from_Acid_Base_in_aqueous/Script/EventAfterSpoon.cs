/*
 * Counts spoonfuls poured out of the Spoon. Each onOut enlarges the collected solution and raises
 * the scale reading. After the last try it completes the step and releases the filter paper for
 * dragging and folding.
 */
using Template;
using SpoonCollector;
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class EventAfterSpoon : MonoBehaviour {
		[SerializeField]
		int trys = 1;
		[SerializeField]
		GameObject filterPaper;
		WeightForMaterial weightForMaterial;
		StepDataArray stepDataArray;
		Spoon spoon;

		void Awake () {
			weightForMaterial = GetComponent<WeightForMaterial>();
			stepDataArray = GetComponent<StepDataArray>();
			spoon = GetComponent<Spoon>();
		}
        private void Start () {
			spoon.onOut.AddListener(ChangeWeight);
        }

        private void ChangeWeight (Color color) {
            if (trys > 0) {
				spoon.spoonsData[0].soultionInCollector.transform.localScale *= 1.1f;
				// The target is weight divided by the remaining tries; with trys 2 and weight 10
				// the reading moves to 5, then to 10.
				ScaleWeight.instance.ChangeWeight(weightForMaterial.weight /trys);
				trys--;

				if (trys <=0) {
					NextStep();
					ResetValueFilterPaper();					
				}
			}
        }
		void NextStep () {
			var data = stepDataArray.getStepData();
			StepsOrderManager.instance.SetStepCompleted(data.eventStepType, data.stepIndex);

			// Flags this entry ended so the next getStepData call moves on to the following entry.
			stepDataArray.getStepData().isEnd = true;
		}
		void ResetValueFilterPaper () {
			// Stops further spoon triggers on this object, and makes the paper's current spot the
			// point it returns to.
			GetComponent<BoxCollider>().enabled = false;
			filterPaper.GetComponent<DragGameObject>().blockDrag = false;
			filterPaper.GetComponent<RepostionObject>().SetInitPostion(filterPaper.transform.position);
			filterPaper.GetComponent<RepostionObject>().enabled = true;
			filterPaper.GetComponent<FilterPaperFolde>().canFold = true;
		}
	}


}
