/*
 * Serializable data for one step: its type, a completion flag, a wait time and three object lists.
 */
using UnityEngine;

namespace ReactionsOfMetal
{
	[System.Serializable]
	public class StepOrderElement
	{
		public EventStepType eventStepType;
		public bool stepCompleted;
		public float timeWait;
		public GameObject[] activeObjects,InActiveObjects,interActiveObjects;
	}

}
