/*
 * Advances the current step once a number is typed. Each edit of the sibling TMP_InputField that
 * parses as a float asks StepsOrderManager to PlayNext with the step data's type and index, then
 * flags that entry ended.
 */
using UnityEngine;
using TMPro;

namespace SpecificHeatMeasurement85 {
public class ValidateForPass : MonoBehaviour {
		StepDataArray stepDataArray;

		void Awake () {
			stepDataArray = GetComponent<StepDataArray>();
			GetComponent<TMP_InputField>().onValueChanged.AddListener(CheckForPass);
		}

		void CheckForPass (string text) {
			float num = 0;
			if (float.TryParse(text,out num)) {
				var data = stepDataArray.getStepData();
				StepsOrderManager.instance.PlayNext(data.eventStepType, data.stepIndex);
				stepDataArray.getStepData().isEnd = true;
			}
		}
}
}
