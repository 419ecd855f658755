/*
 * Serializable entry naming the step type and index that a trigger reports, with isEnd marking the
 * entry as used.
 */
using UnityEngine;
namespace EndothermicAndExothermicReactions84 {
[System.Serializable]
public class StepData {
		public EventStepType eventStepType;
		public int stepIndex;
		public bool isEnd;
	}
}
