/*
 * Holds the list of index-to-field pairs that can be enabled.
 */
using UnityEngine;

using TMPro;
using Template;
namespace FreezingPointDrop_DORDEREN_13
{
	public class EnableInputFields : MonoBehaviour
	{
		public EnableField[] enableField;
    }
}
