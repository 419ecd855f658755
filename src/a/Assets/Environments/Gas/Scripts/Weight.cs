/*
 * Copies this object's weight into the balance's item weight when the spoon is emptied.
 */
using UnityEngine;
using Template;
using CalculateWeight;

namespace Gas
{
	public class Weight : MonoBehaviour
	{
		public float weight;
		public ObjectsWeight objectsWeight;

		public void OnEmptySpoon()
		{
			objectsWeight.itemWeight = weight;
		}
	}
}
