/*
 * Watches a TMP input field until its text parses as a float when editing ends, then marks itself
 * done and stops listening. If every peer in otherValidate is also done, it starts the next step
 * through StepsOrderManager.PlayNext and ends that step's record.
 */
using UnityEngine;
using TMPro;

namespace SolubilityConcept
{
    public class ValidateForInput : MonoBehaviour
    {
        [SerializeField] ValidateForInput[] otherValidate; 
        [SerializeField] StepDataArray stepDataArray;
        TMP_InputField tMP_InputField;
        float num;
        public bool isDone;
        bool pass = true;
        private void Awake()
        {
            tMP_InputField = GetComponent<TMP_InputField>();
        }
        // Start is called before the first frame update
        void Start()
        {
            tMP_InputField.onEndEdit.AddListener(Validate);
        }

        void Validate(string textNum)
        {
            // Non-numeric text leaves the listener attached, so the user can retry.
            if(float.TryParse(textNum,out num))
            {
                Done();
            }
        }
        void Done()
        {
            isDone = true;
            tMP_InputField.onEndEdit.RemoveListener(Validate);
            // A field finishing while any peer is still open sets pass to false and does not
            // advance. The field that completes last finds every peer done.
            foreach (var item in otherValidate)
            {
                if (!item.isDone)
                {
                    pass = false;
                    break;
                }
            }
            if (pass)
            {
                NextStep(stepDataArray);
            }
          
        }
        private void NextStep(StepDataArray stepDataArray)
        {
            StepData data = stepDataArray.getStepData();
            StepsOrderManager.instance.PlayNext(data.eventStepType, data.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }
    }
}
