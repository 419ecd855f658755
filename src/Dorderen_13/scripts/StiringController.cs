/*
 * Completes step 5 once both stirrers report. Next(1) sets the first flag and any other number
 * sets the second. After both are set, every further call completes step 5 again.
 */
using UnityEngine;
using Template;
namespace FreezingPointDrop_DORDEREN_13
{
	public class StiringController : MonoBehaviour
	{
		private bool stiring1 = false;
		private bool stiring2 = false;

		public void Next(int number)
		{
			IsStiring(number);
			if (stiring1 && stiring2)
			{
				StepsOrderManager.instance.SetStepCompleted(5);
			}
		}

		public bool IsStiring(int number)
		{
			if (number == 1)
			{
				return stiring1 = true;
			}
			return stiring2 = true;
		}

	}
}
