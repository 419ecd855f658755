/*
 * Checks the dropdown on every change against the index stored in its DropDownItem. A right choice
 * shows the correct image, hides the wrong one, locks the dropdown and marks the item completed,
 * while a wrong choice only shows the wrong image.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ReactionsOfMetal
{

	public class DropDownField : MonoBehaviour
	{
		public TMP_Dropdown dropdown;
		public DropDownItem correctAnswers;
		public Image correctImage, wrongImage;

		private void Start ()
		{
			dropdown.onValueChanged.AddListener ((int a) =>
			{
				CheckAnswer ();
			});
		}
		private void CheckAnswer ()
		{
			if ( dropdown.value == correctAnswers.index )
			{
				correctImage.gameObject.SetActive (true);
				wrongImage.gameObject.SetActive (false);
				dropdown.interactable = false;
				correctAnswers.completed = true;
			}
			else
				wrongImage.gameObject.SetActive (true);
		}
	}
}
