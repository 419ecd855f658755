/*
 * Pairs an instruction index with its input field object and group validator.
 */
using UnityEngine;
using Validate;
namespace FreezingPointDrop_DORDEREN_13
{
	[System.Serializable]
	public class EnableField
	{
		public int index;
		public GameObject Field;
		public ValidateForGroupInputField validator;
    }
}
