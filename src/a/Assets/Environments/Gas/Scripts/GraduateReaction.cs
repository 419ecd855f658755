/*
 * Plays the reaction in the graduated vessel. The default mesh colour tweens to color over two
 * seconds and then fills its highlight material. Meanwhile a second fill blend is shown and raised
 * toward 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;

namespace Gas
{
	public class GraduateReaction : MonoBehaviour
	{
		public FillingSolotion animationBlend;
		public SkinnedMeshRenderer defualtBlend;
		public GameObject animation;
		public Color color;

		public void PlayAnimationPart()
		{
			defualtBlend.material.DOColor(color , 2).OnComplete(() => GetComponent<HighlightObject>().FillMaterial());
			animationBlend.gameObject.SetActive(true);
			animationBlend.Increase(100f);
			StartCoroutine(EnableAnimationBublle());
		}

		IEnumerator EnableAnimationBublle(){
			// Waits until CurrentFill exceeds 100, then shows the bubbles, completes the
			// instruction and re-enables step switching.
			yield return new WaitUntil(() => animationBlend.CurrentFill > 100f);
			animation.SetActive(true);
			ListInstructionsManager.instance.SetComplete();
			MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext" , false , 4);
			if(EventsManager.instance)
				EventsManager.instance.EnableSwitchStepsOrder();
		}
	}
}
