/*
 * Checks the number typed here against a correct range when editing ends. A correct answer, or
 * running out of tries, finishes the field: it writes 1/parachute.value rounded to two decimals,
 * locks the field and turns it green. A wrong answer turns it red and shows a message. Once every
 * field in otherValidate is done, the stepDataArray step is completed.
 */
using UnityEngine;
using TMPro;
using Template;
using UnityEngine.UI;

namespace TheEffectOfAirResistance59
{
	public class ValidateForInput : MonoBehaviour
	{
		[SerializeField] private ValidateForInput[] otherValidate;

		[SerializeField] private Parachute parachute;

		[SerializeField] private float maxCorrect;

		[SerializeField] private float minCorrect;


		[SerializeField] private int tryNum;
		[SerializeField] private int maxNum;

		[SerializeField] StepDataArray stepDataArray;


		TMP_InputField tMP_InputField;

		Image image;

		float number;

		float num;

		public bool isDone;

		bool pass = true;

		private void Awake()
		{
			tMP_InputField = GetComponent<TMP_InputField>();
			image = GetComponent<Image>();
		}
		void Start()
		{
			tMP_InputField.onEndEdit.AddListener(Validate);
		}

		void Validate(string textNum)
		{

			if (float.TryParse(textNum, out num))
			{
				// Each parsed entry uses one try; for example, with maxNum 3 the third wrong
				// answer fills in the value. Text that does not parse costs no try.
				if (!isDone && tryNum < maxNum)
				{
					tryNum++;

					if (maxCorrect >= num && minCorrect <= num)
					{

						Done(true);
					}

					else
					{
						RobotWithChecker();
					}
				}
				else
				{
					RobotWithChecker();
				}

			}



		}


		void RobotWithChecker()
		{
			MessageRobot.instance.ShowTextMessageWith("AnswerNotCorrectText", false, 0.5f);
			image.color = Color.red;
			if (tryNum >= maxNum)
			{
				Done(false);
			}

		}

		void Done(bool doneByUser)
		{
			isDone = true;

			number = Mathf.Round((1f / parachute.value) * 100f) / 100f;

			// The listener is removed before invoking onEndEdit, so Validate does not run on the
			// written value.
			tMP_InputField.onEndEdit.RemoveListener(Validate);
			tMP_InputField.onEndEdit.Invoke(number.ToString());
			// The text is replaced only when the user ran out of tries; a correct typed answer
			// stays as entered.
			if (!doneByUser)
				tMP_InputField.text = number.ToString();

			tMP_InputField.readOnly = true;
			image.color = Color.green;



			foreach (ValidateForInput v in otherValidate)
			{
				if (!v.isDone)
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
			StepData stepData = stepDataArray.getStepData();
			StepsOrderTemplate.instance.SetStepCompleted(stepData.stepIndex);
			stepDataArray.getStepData().isEnd = true;

		}


	}
}
