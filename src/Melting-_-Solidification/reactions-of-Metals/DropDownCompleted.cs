/*
 * On the close button, counts the dropdown fields marked completed, and each unfinished field
 * shows the alert again. Only when every field is done does it enable step switching and complete
 * step 6; an empty array counts as done.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace ReactionsOfMetal
{

	public class DropDownCompleted : MonoBehaviour
	{
		public DropDownField[] dropDownFields;
		public Button closeButton;

		private void Start ()
		{
			closeButton.onClick.AddListener (AllCompleted);
		}

		public void AllCompleted ()
		{
			int count = 0;
			foreach ( var item in dropDownFields )
			{
				if ( item.correctAnswers.completed )
					count++;
				else
					MessageRobot.instance.ShowTextMessageWithSize ("AlertTableFields", false, 4, MessageSize.Samll);
			}

			if ( count == dropDownFields.Length )
			{
				if ( EventsManager.instance )
				{
					EventsManager.instance.EnableSwitchStepsOrder ();
				}
				StepsOrderTemplate.instance.SetStepCompleted (6);
			}
		}
	}
}
