/*
 * Tracks polish carried by the tong through three trigger cases matched by object name:
 * objectName[0] fills the tong, objectName[1] at instruction index 4 empties it onto the next
 * slice state and reports the step, and objectName[2] during RepeatePrv empties it and invokes
 * onEmpty. inTong stops the fill from repeating and gates the second case.
 */
using UnityEngine;
using UnityEngine.Events;

namespace StomataLeaf {
    public class TongStep : MonoBehaviour {
        [SerializeField]
        string[] objectName;
        [SerializeField]
        GameObject[] polishSlice;
        [SerializeField]
        private GameObject tongM;
        [SerializeField]
        Template.FillingSolotion tong;
        [SerializeField]
        UnityEvent onEmpty;

        bool inTong;
        StepData stepData;

        private void Awake()
        {
            stepData = GetComponent<StepData>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName[0] && !inTong)
            {
                // polishSlice is indexed 0, 1, 2 and 4, so it needs at least five entries; each
                // case hides one state and shows the next.
                polishSlice[0].SetActive(false);
                polishSlice[1].SetActive(true);
                tong.Increase(100);
                inTong = true;
            }
            if (other.gameObject.name == objectName[1] && inTong && Template.ListInstructionsManager.instance.currentIndex == 4)
            {
                polishSlice[1].SetActive(false);
                polishSlice[2].SetActive(true);            
                tong.Decrease(0);
                tong.GetComponent<Template.FillingSolotion>().currentFill = 0;
                tong.GetComponent<Template.FillingSolotion>().fullAmmountFill = 0;
                StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType,
                stepData.stepIndex);
                inTong = false;
            }
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.RepeatePrv)
                && other.gameObject.name == objectName[2])
            {
                tong.Decrease(0);
                polishSlice[1].SetActive(false);
                polishSlice[4].SetActive(true);
                inTong = false;
                tongM.GetComponent<Collider>().enabled = false;
                onEmpty.Invoke();
            }
        }
    }
}
