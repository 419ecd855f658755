/*
 * Coordinates the flame-test dishes. After each change a dish calls in, and the manager counts the
 * dishes or labels that meet a condition. It completes step 5, 6 or 7 only when all of them do.
 * Once every label is fixed, it stops each dish's flame and then hides the scene fire effects in
 * order as each one stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace DetectingItemsByFlame
{
	public class ExpManager : MonoBehaviour
	{
		public static ExpManager instance;
		[SerializeField] Evapdish[] evapdishes;
		[SerializeField] ParticleSystem[] fireEffect;
		[SerializeField] FixObjectV1[] labels;

		private void Awake()
		{
			// Keeps the first instance if more than one awakens.
			if(instance == null)
				instance = this;
		}

		public void AllObjectsHaveCotton(){
			int currentIndex = 0;
			for (int i = 0; i < evapdishes.Length; i++)
			{
				if(evapdishes[i].haveCotton){
					currentIndex++;
				}
			}

			// With three dishes the step completes only on the call where the third has cotton; an
			// empty array gives 0 == 0 and completes at once.
			if(currentIndex == evapdishes.Length){
				StepsOrderManager.instance.SetStepCompleted(5);
			}
		}

		public void FireOnForAllObjects(){
			int currentIndex = 0;
			for (int i = 0; i < evapdishes.Length; i++)
			{
				if(evapdishes[i].fireOn){
					currentIndex++;
				}
			}

			if(currentIndex == evapdishes.Length){
				StepsOrderManager.instance.SetStepCompleted(6);
			}
		}

		public void AllLabelsPlaceCorrectely(){
			int currentIndex =0;
			for (int i = 0; i < labels.Length; i++)
			{
				if(labels[i].fixObjectData[0].isFixed)
					currentIndex++;
			}

			if(currentIndex == labels.Length){
				StepsOrderManager.instance.SetStepCompleted(7);
				TrunOffFire();
			}
		}

		void TrunOffFire(){
			for (int i = 0; i < evapdishes.Length; i++)
			{
				evapdishes[i].StopFire();
				StartCoroutine(WaitSeconed());
			}
		}

		IEnumerator WaitSeconed(){
			for (int i = 0; i < evapdishes.Length; i++)
			{
				// Waits for each effect in turn, so effect i+1 is hidden only after effect i has
				// stopped; fireEffect needs at least as many entries as evapdishes.
				yield return new WaitUntil(() => fireEffect[i].isStopped);
				fireEffect[i].gameObject.SetActive(false);
			}
		}
	}
}
