/*
 * Holds the Inspector-set data for one metal in the metals experiment: the objects to swap, a fix
 * point, dropdowns, and progress counters. It has no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Template;

namespace Metals_and_nonmetals
{
	[Serializable]
	public class MetalsEffects
	{
		public string metalName;
		public GameObject changeObject, oldChangeObject;
		public Transform fixPoint;
		public GameObject[] changesObject, oldChangesObject;
		public TMP_Dropdown _Dropdown,_DropdownEN;
		public bool powderMetals,oneNock;
		public bool completed;
		public int index, count;
	}
}
