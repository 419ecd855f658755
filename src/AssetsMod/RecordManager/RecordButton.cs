/*
 * Fills the records table for the current instruction when the record button is pressed. Start
 * hooks Click to the Button on the same object. Click does nothing until SequenceManager.next
 * shows that the live setup passed its check. Then, for instruction indexes 6 to 10, it copies
 * each stored correct answer into its dropdown, marks the instruction complete and shows the
 * table-records alert for 4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Shadow_characteristics_convex_lens;

namespace Shadow_characteristics_convex_lens
{
	/// <summary>
	/// Pairs one table dropdown with the component that stores the option index it should show.
	/// </summary>
	[System.Serializable]
	public class DropdownValue
	{
		public TMP_Dropdown dropdown;
		public DropdownCorrectAnswer correctAnswer;
	}

	public class RecordButton : MonoBehaviour
	{
		/// <summary>
		/// One entry per table row: instruction 6 fills row 0 and instruction 10 fills row 4.
		/// </summary>
		public DropdownInputs[] dropdownInputs;

		private Button Button;

		private int index = 0;
		// Start is called before the first frame update
		void Start()
		{
			Button = GetComponent<Button>();
			Button.onClick.AddListener(Click);
		}

		private void Click()
		{
			// next is set by SequenceManager.Check, so the table is filled only after the bench
			// setup passes that check.
			if (SequenceManager.instance.next)
			{
				for (int i = 0; i < dropdownInputs.Length; i++)
				{
					for (int j = 0; j < dropdownInputs[i].dropdownValue.Length; j++)
					{
						// The case, not i, picks the row. At instruction 8 every pass writes into
						// dropdownInputs[2], and SetComplete and the alert run once per pass of
						// the loops. Indexes outside 6 to 10 fall to default and change nothing.
						switch (Template.ListInstructionsManager.instance.currentIndex)
						{
							case 6:
								dropdownInputs[0].dropdownValue[j].dropdown.value = dropdownInputs[0].dropdownValue[j].correctAnswer.correcIndex;
								Template.ListInstructionsManager.instance.SetComplete();
								Template.MessageRobot.instance.ShowTextMessageWithSize("AlertTableRecords", false, 4f,Template.MessageSize.Mid);
								break;
							case 7:
								dropdownInputs[1].dropdownValue[j].dropdown.value = dropdownInputs[1].dropdownValue[j].correctAnswer.correcIndex;
								Template.ListInstructionsManager.instance.SetComplete();
								Template.MessageRobot.instance.ShowTextMessageWithSize("AlertTableRecords", false, 4f, Template.MessageSize.Mid);
								break;
							case 8:
								dropdownInputs[2].dropdownValue[j].dropdown.value = dropdownInputs[2].dropdownValue[j].correctAnswer.correcIndex;
								Template.ListInstructionsManager.instance.SetComplete();
								Template.MessageRobot.instance.ShowTextMessageWithSize("AlertTableRecords", false, 4f, Template.MessageSize.Mid);
								break;
							case 9:
								dropdownInputs[3].dropdownValue[j].dropdown.value = dropdownInputs[3].dropdownValue[j].correctAnswer.correcIndex;
								Template.ListInstructionsManager.instance.SetComplete();
								Template.MessageRobot.instance.ShowTextMessageWithSize("AlertTableRecords", false, 4f, Template.MessageSize.Mid);
								break;
							case 10:
								dropdownInputs[4].dropdownValue[j].dropdown.value = dropdownInputs[4].dropdownValue[j].correctAnswer.correcIndex;
								Template.ListInstructionsManager.instance.SetComplete();
								Template.MessageRobot.instance.ShowTextMessageWithSize("AlertTableRecords", false, 4f, Template.MessageSize.Mid);
								break;

							default:
								break;
						}
					}
				}

				index++;
			}
		}
	}
}
