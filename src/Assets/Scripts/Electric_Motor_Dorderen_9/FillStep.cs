/*
 * Places a coil and then shakes it. AddCoil disables the coil's rotation and highlight, moves the
 * tooltip and starts RotateAnimation. The animation waits 0.7 s, swings the coil between two
 * target rotations four times at 0.5 s each, then turns it to zero rotation and completes the
 * step.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ElectricMotor
{
	public class FillStep : MonoBehaviour
	{
		[SerializeField] GameObject coil;
		[SerializeField] GameObject tooltip;
		[SerializeField] Transform[] posToRotate;
		[SerializeField] Transform tooltipPoint;
		Vector3 initRotate;
		bool isDone;


        private void Start()
        {
			initRotate = coil.transform.eulerAngles;
        }
        public void AddCoil()
		{
			// isDone only becomes true in OnComplete, about 2.7 s after the call. A second AddCoil
			// made before then starts another animation run.
			if (!isDone)
			{
				coil.GetComponent<RotateWhenDrag>().enabled = false;
				coil.GetComponent<ObjectHight>().enabled = false;
				MoveToolName();
				StartCoroutine(RotateAnimation());
			}
		}

		IEnumerator RotateAnimation()
		{
			yield return new WaitForSeconds(0.7f);

			DOTween.Sequence().
				Append(coil.transform.DORotate(posToRotate[0].transform.eulerAngles, 0.5f)).
				Append(coil.transform.DORotate(posToRotate[1].transform.eulerAngles, 0.5f)).
				Append(coil.transform.DORotate(posToRotate[0].transform.eulerAngles, 0.5f)).
				Append(coil.transform.DORotate(posToRotate[1].transform.eulerAngles, 0.5f)).
				OnComplete(() => {
					coil.transform.DORotate(new Vector3(0,0,0), 0.5f);
					coil.GetComponent<RotateWhenDrag>().enabled = false;
					StepsOrderManager.instance.SetStepCompleted();
					isDone = true; 
                });
		}


        public void MoveToolName()
        {
			// A tween with zero duration, so the tooltip jumps to tooltipPoint.
			tooltip.transform.DOMove(tooltipPoint.transform.position, 0f);
        }
    }
}
