/*
 * Holds the correct option index and the completed flag for one dropdown field.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ReactionsOfMetal
{
	public class DropDownItem : MonoBehaviour
	{
		public bool completed;
		public int index;
	}
}
