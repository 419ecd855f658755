/*
 * Checks progress across the experiment's tools and completes steps. Four completed spoon empty
 * rules complete step 3. A single unfilled graduate target completes step 4. onAdded fires once
 * every spatula is moving, and count is the number SpatulaController reads to decide whether to
 * keep mixing. instance is set in Start.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace FreezingPointDrop_DORDEREN_13
{
	public class ExperimentManager : MonoBehaviour
	{
		public static ExperimentManager instance;

		public RotateToEmpty graduate;
        public SimpleEmptySpoonItem[] spoonItem;
        public SpatulaController[] spatulaControllers;

        public UnityEvent  onAdded;
        public int count;

        void Start()
        {
            instance = this;
        }

        public void AllBeakersDone()
        {
            var num = 0;
            for (int i = 0; i < spoonItem.Length; i++)
            {
                for (int j = 0; j < spoonItem[i].emptyRules.Length; j++)
                {
                    if (spoonItem[i].emptyRules[j].completed)
                    {
                        num++;
                    }
                }
            }

            // The check is for exactly 4 completed rules across all spoon items. For example, two
            // items with two completed rules each trigger it.
            if (num == 4)
            {
                StepsOrderManager.instance.SetStepCompleted(3);
            }
        }

        public void AllBeakersFill()
        {
            var num = 0;
            for (int i = 0; i < graduate.otherObjects.Length; i++)
            {
                if (!graduate.otherObjects[i].isFill)
                {
                    num++;
                }
            }

            // The step completes when exactly one target is still unfilled. With three targets,
            // two filled gives num 1.
            if (num == 1)
            {
                StepsOrderManager.instance.SetStepCompleted(4);
            }
        }

        public void EnableTimer()
        {
            count = 0;
            for (int i = 0; i < spatulaControllers.Length; i++)
            {
                if (spatulaControllers[i].isMoving)
                {
                    count++;
                }
                // The check sits inside the loop but can only match on the last pass. An empty
                // array leaves count at 0 and never invokes onAdded.
                if (count == spatulaControllers.Length)
                {
                    onAdded.Invoke();
                }
            }
        }

    }
}
