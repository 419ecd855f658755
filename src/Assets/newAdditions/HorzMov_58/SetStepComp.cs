/*
 * Completes instruction steps on request: setComp completes the current step only when its index
 * matches, and CompleteValidate completes step 6 once every linked input field reports isDone.
 */
using UnityEngine;
using Template;

namespace HorzMov_58
{
    public class SetStepComp : MonoBehaviour
    {
        public Validate.ValidateInputField[] validateInputs;

        public void setComp(int index)
        {
            if (ListInstructionsManager.instance.currentIndex == index)
                ListInstructionsManager.instance.Completed = true;
            else
                return;
        }

        public void CompleteValidate()
        {
            int i = 0;
            for (int j = 0; j < validateInputs.Length; j++)
            {
                if (validateInputs[j].isDone)
                    i++;

                // The check sits inside the loop, so it can only pass on the last pass and only if
                // every field is done; with an empty array the call never happens.
                if (i == validateInputs.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(6);
                }

            }
        }


    }
}
