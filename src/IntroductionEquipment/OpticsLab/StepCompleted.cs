/*
 * Marks its configured step complete in StepsOrderTemplate when GoNextStep is called.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	public class StepCompleted : MonoBehaviour
	{
		public int stepIndex;

		public void GoNextStep()
		{
			Template.StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
		}
	}
}
