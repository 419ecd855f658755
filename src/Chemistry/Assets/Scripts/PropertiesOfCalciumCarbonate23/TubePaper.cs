/*
 * Fires AfterCollisions once for this component when enough of its papers have become inactive.
 * The static currentIndex is shared by all TubePaper components and raises the count each later
 * one needs.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PropertiesOfCalciumCarbonate23
{
    public class TubePaper : MonoBehaviour
    {
        public GameObject[] papers;
        public UnityEvent AfterCollisions;
        public int maxCount;
        /// <summary>
        /// Every Start resets this shared value to 1, so the order in which components start
        /// affects it.
        /// </summary>
        public static int currentIndex;
        int count;
        bool isDone;

        void Start()
        {
            currentIndex = 1;
        }
        public void CheckPaper()
        {
            count = 0;
            if (isDone)
            {
                return;
            }
            foreach (var item in papers)
            {
                if (!item.activeInHierarchy)
                {
                    count++;
                }
            }
            // Example with maxCount 3: the first component fires at 3 inactive papers and bumps
            // currentIndex to 2, so another component then needs 6 of its own papers inactive.
            if (count == currentIndex * maxCount)
            {
                AfterCollisions.Invoke();
                isDone = true;
                currentIndex++;
            }
        }
    }
}
