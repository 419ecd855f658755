/*
 * Serializable list of dropdown and answer pairs forming one records-table row.
 */
using UnityEngine;
using UnityEngine.UI;
using Shadow_characteristics_convex_lens;
using Template;


namespace Shadow_characteristics_convex_lens
{
	[System.Serializable]
	public class DropdownInputs
	{
		public DropdownValue[] dropdownValue;
	}
}
