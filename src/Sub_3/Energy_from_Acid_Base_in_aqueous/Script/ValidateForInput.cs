/*
 * Links several numeric input fields to one step. The first float typed into a field marks that
 * field done. A field that then finds every field in otherValidate done asks StepsOrderManager to
 * play the next step.
 */
using UnityEngine;
using TMPro;

namespace EndothermicAndExothermicReactions84 {
public class ValidateForInput : MonoBehaviour {

	[SerializeField]
	ValidateForInput[] otherValidate;
	[SerializeField]
	StepDataArray stepDataArray;
	TMP_InputField tMP_InputField;
	float num;
	public bool isDone;
	bool pass = true;
	void Awake () {
			tMP_InputField = GetComponent<TMP_InputField>();
		}
	void Start () {
			tMP_InputField.onValueChanged.AddListener(Validate);
		}

	void Validate(string textNum)
		{
			// Text that fails float parsing, including empty text, changes nothing.
			if (float.TryParse(textNum,out num)) {
			if (!isDone) {
				Done();
			}
		}
	}
	/// <summary>
	/// Done runs at most once per field, so the field filled last is the one that advances the
	/// step, provided its otherValidate lists the rest.
	/// </summary>
	void Done () {
		isDone = true;
		foreach (var valid in otherValidate) {
			if (!valid.isDone) {
				pass = false;
				break;
			}
		}
		if (pass) {
			NextStep(stepDataArray);
		}


	}
	void NextStep (StepDataArray stepDataArray) {
		var data = stepDataArray.getStepData();
		StepsOrderManager.instance.PlayNext(data.eventStepType, data.stepIndex);

		stepDataArray.getStepData().isEnd = true;
	}
	}
}
