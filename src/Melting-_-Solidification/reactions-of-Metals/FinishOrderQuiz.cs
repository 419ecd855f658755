/*
 * On its button's click, counts the drop zones holding the right card and completes the order-quiz
 * step when all do. The check runs inside the loop, so it can pass only on the last zone, and an
 * empty array never completes.
 */
using Quiz;
using UnityEngine;
using UnityEngine.UI;

namespace ReactionsOfMetal
{

	public class FinishOrderQuiz : MonoBehaviour
	{
		[SerializeField]
		DropZone[] dropZones;

		private void Start ()
		{
			GetComponent<Button> ().onClick.AddListener (FinishQuiz);

		}

		private void FinishQuiz ()
		{
			int count = 0;

			for ( int i = 0; i < dropZones.Length; i++ )
			{
				if ( dropZones[i].CheckCorrectItem () )
					count++;

				if ( count == dropZones.Length )
					StepsOrderManager.instance.SetStepCompleted (EventStepType.OrderQuiz);
			}
		}

	}
}
