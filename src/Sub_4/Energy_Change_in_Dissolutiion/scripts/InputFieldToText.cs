/*
 * Copies the input field's text into the label each time this object is enabled.
 */
using TMPro;
using UnityEngine;

namespace EnergyAssociatedReaction83 {
public class InputFieldToText : MonoBehaviour {
		[SerializeField]
		TMP_InputField tMP_InputField;
		[SerializeField]
		TMP_Text tMP_Text;

		private void OnEnable ()
		{
			tMP_Text.text = tMP_InputField.text;
		}
	}
}
