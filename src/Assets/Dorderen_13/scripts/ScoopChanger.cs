/*
 * Retargets a Spoon as a Collector's use count rises. Update polls Next every frame. Each count
 * from 1 to 3 copies one SpoonIndex entry's name and object into the spoon's first data slot.
 * Count 1 also resets the first collector's first material, count 2 renames the spoon's collector,
 * and count 3 resets the second collector's first material. At 4 it completes the step after two
 * seconds and sets the count back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using SpoonCollector;
namespace FreezingPointDrop_DORDEREN_13
{
    [System.Serializable]
    public class spoonIndex
    {
        public GameObject sol;
        public string nameSoul;
    }

    public class ScoopChanger : MonoBehaviour
    {
        Spoon spoon;
        public Collector collector;
        public Collector collector2;
        private CollectorMaterial[] collectorSoul;
        private CollectorMaterial[] collectorSoul2;
        public int stepIndex;
        public spoonIndex[] SpoonIndex;

        /// <summary>
        /// Both material arrays are cached here, so Next writes into the same CollectorMaterial
        /// objects that the collectors hold.
        /// </summary>
        private void Awake()
        {
            spoon = this.GetComponent<Spoon>();

            collectorSoul = collector.GetComponent<Collector>().Materials;
            collectorSoul2 = collector2.GetComponent<Collector>().Materials;
        }

        /// <summary>
        /// Because Next runs every frame, the assignments for a given count repeat on each frame
        /// until numUsed changes.
        /// </summary>
        void Update()
        {
            Next();
        }

        public void Next()
        {
            if (collector.numUsed == 1)
            {
                spoon.spoonsData[0].soulName = SpoonIndex[0].nameSoul;
                spoon.spoonsData[0].soultionInCollector = SpoonIndex[0].sol;
                collectorSoul[0].nameSoul = SpoonIndex[0].nameSoul;
                collectorSoul[0].isDone = false;
            }

            if (collector.numUsed == 2)
            {
                spoon.collectorNmae = "beakers 2";
                spoon.spoonsData[0].soulName = SpoonIndex[1].nameSoul;
                spoon.spoonsData[0].soultionInCollector = SpoonIndex[1].sol;
            }

            if (collector.numUsed == 3)
            {
                spoon.spoonsData[0].soulName = SpoonIndex[2].nameSoul;
                spoon.spoonsData[0].soultionInCollector = SpoonIndex[2].sol;
                collectorSoul2[0].nameSoul = SpoonIndex[2].nameSoul;
                collectorSoul2[0].isDone = false;
            }

            // Setting numUsed back to 0 in the same frame keeps the coroutine from starting again
            // on later frames. If it were left at 4, a new delayed completion would start every
            // frame.
            if (collector.numUsed == 4)
            {
                StartCoroutine(CompleteStep(stepIndex));
                collector.numUsed = 0;
            }
        }
        IEnumerator CompleteStep(int stepIndex)
        {
            yield return new WaitForSeconds(2f);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }


    }
}
