/*
 * Returns the current step entry, first moving one place ahead when that entry is ended and is not
 * the last one; the array needs at least one entry.
 */
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class StepDataArray : MonoBehaviour { public StepData[] stepDatas; public int index;

		public StepData getStepData () {
			if (index < stepDatas.Length-1 && stepDatas[index].isEnd ) {
					index++;
			}
				return stepDatas[index];
			}
	}
}
