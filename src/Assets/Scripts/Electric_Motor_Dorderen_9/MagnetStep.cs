/*
 * Completes the magnet step on the first GoNext. It switches off the magnet's rotation and
 * highlight and jumps the tooltip to its point with a zero-second tween; isComplete blocks
 * repeats.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace ElectricMotor
{
	public class MagnetStep : MonoBehaviour
	{
		[SerializeField] GameObject magnet;
		[SerializeField] GameObject tooltip;
		[SerializeField] Transform tooltipPoint;
		bool isComplete;
        public void GoNext()
        {
			if (!isComplete)
			{
				magnet.GetComponent<RotateWhenDrag>().enabled = false;
				magnet.GetComponent<ObjectHight>().enabled = false;
				MoveToolName();
				StepsOrderManager.instance.SetStepCompleted();

				isComplete = true;
			}
        }


		public void MoveToolName()
		{
			tooltip.transform.DOMove(tooltipPoint.transform.position, 0f);
		}
	}
}
