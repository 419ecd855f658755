/*
 * Serializable data holders with no logic. One groups objects under a step index and a completion
 * flag. The other holds an event step type, a completion flag, three object lists and a wait time.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	[System.Serializable]
	public class StepElments
	{
		public GameObject[] orderElements;
		public int stepIndex;
		public bool completed;
	}

	[System.Serializable]
	public class StepOrderElement
	{
		public EventStepType eventStepType;
		public bool stepCompleted;
		public GameObject[] activeObjects;
		public GameObject[] InActiveObjects;
		public GameObject[] interActiveObjects;
		public float timeWait;
	}
}
