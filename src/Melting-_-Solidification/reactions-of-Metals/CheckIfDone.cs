/*
 * Checks an ordering quiz when its button is clicked and limits wrong attempts. A click counts the
 * drop zones that hold their correct card: all correct ends the question, a wrong or partial
 * answer uses up a try, and an empty answer only shows an alert. After the question ends, later
 * clicks pass through done and end before completing the step and switching panels.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace ReactionsOfMetal
{
	public class CheckIfDone : MonoBehaviour
	{
		[SerializeField]
		OrderQuiz columnCards;
		[SerializeField]
		GameObject panel;
		[SerializeField]
		int trys;
		[SerializeField]
		int maxTrys = 2;
		[SerializeField]
		DropZone[] dropZones;
		[SerializeField]
		GameObject correctAnswerText, theCorrectAnswerText;
		[SerializeField]
		TextMeshProUGUI leftTrysText;
		[SerializeField]
		GameObject[] active, inactive;
		public Button button;
		public DraggableCard[] cardsButton;
		public GameObject switchersOld, switchers;
		private bool done, end;

		/// <summary>
		/// The Button must be on the same GameObject, since Start adds the click listener to it.
		/// </summary>
		private void Awake ()
		{
			button = GetComponent<Button> ();
		}

		private void Start ()
		{
			button.onClick.AddListener (ButtonClick);
			leftTrysText.text = maxTrys.ToString ();
		}

		void ButtonClick ()
		{
			if ( end )
			{
				StepsOrderTemplate.instance.SetStepCompleted ();

				switchersOld.SetActive (false);
				switchers.SetActive (true);
				return;
			}
			int correctCount = 0;

			if ( done )
			{
				CheckTrys ();
				return;
			}

			if ( columnCards.Alldragged () )
			{
				foreach ( var item in dropZones )
				{
					if ( CheckCorrectItem (item) )
					{
						correctCount++;
					}
				}

				if ( correctCount == dropZones.Length )
				{
					end = true;
					StepsOrderTemplate.instance.SetStepCompleted ();
					MessageRobot.instance.ShowTextMessageWith ("RightOrder", false, 3);
					EndQuestion (true);
				}
				else
				{
					MessageRobot.instance.ShowTextMessageWith ("WrongOrder", false, 3);
					CheckTrys ();
				}
			}
			else
			{
				if ( CheckIfDragAtLeastOne () )
				{
					MessageRobot.instance.ShowTextMessageWith ("WrongOrder", false, 3);
					CheckTrys ();
				}
				else
				{
					MessageRobot.instance.ShowTextMessageWithSizeEXPType ("AlertAtLeastone", false, 3, MessageSize.Samll, ExpiremntType.Non);
				}
			}
		}

		public bool CheckIfDragAtLeastOne ()
		{
			foreach ( var zone in dropZones )
			{
				if ( zone.transform.childCount > 0 )
					return true;
			}
			return false;
		}
		/// <summary>
		/// Judges a zone by its first DraggabelItemData child only. It returns true when that
		/// card's correctOrderIndex matches the zone's orderIndex, and false when they differ or
		/// the zone is empty.
		/// </summary>
		public bool CheckCorrectItem ( DropZone dropZones )
		{
			DraggabelItemData[] items = dropZones.GetComponentsInChildren<DraggabelItemData> ();

			for ( int i = 0; i < items.Length; i++ )
			{
				if ( items[i].correctOrderIndex == dropZones.orderIndex )
					return true;
				else
					return false;
			}
			return false;
		}

		/// <summary>
		/// Trace with maxTrys 2 and trys 0: the first miss gives 2-0-1 = 1, so trys becomes 1 and
		/// the text shows 1. The second miss gives 0, so EndQuestion(false) reveals the answer and
		/// sets trys to 1, which then rises to 2. The next click arrives here through done and sets
		/// end, and the click after that completes the step.
		/// </summary>
		void CheckTrys ()
		{
			if ( maxTrys - trys - 1 == 0 )
				EndQuestion (false);

			if ( trys < maxTrys )
			{
				trys++;
				leftTrysText.text = ( maxTrys - trys ).ToString ();
			}
			else
					end = true;
		}

		void EndQuestion ( bool endByUser )
		{
			done = true;
			trys = maxTrys - 1;

			if ( endByUser )
			{
				correctAnswerText.SetActive (true);

				switchersOld.SetActive (false);
				switchers.SetActive (true);
				ListInstructionsManager.instance.SetComplete ();

				foreach ( var item in cardsButton )
				{
					item.enabled = false;
				}
			}
			else
			{
				theCorrectAnswerText.SetActive (true);
				switchersOld.SetActive (false);
				switchers.SetActive (true);
				foreach ( var item in active )
				{
					item.SetActive (true);

				}
				foreach ( var item in inactive )
				{
					item.SetActive (false);
				}
				ListInstructionsManager.instance.SetComplete ();
			}
			leftTrysText.gameObject.SetActive (false);
		}
	}
}
