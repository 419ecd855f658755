/*
 * On the first click only, animates two filter-paper fills in sequence: paper[0] fills to 100, and
 * once its blend shape 1 reaches 100 it empties while paper[1] fills.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace investigating_the_chromosomes
{
    public class FilterPaperEvent : MonoBehaviour
    {
        public FillingSolotion[] paper;
        private bool isClicked;
        public void PaperClicked()
        {
            if (!isClicked)
            {
                paper[0].Increase(100);
                StartCoroutine(WaitBlendComplete());
                isClicked = true;
            }
        }
        private IEnumerator WaitBlendComplete()
        {
            // The condition is checked each frame; the array needs at least two entries.
            yield return new WaitUntil(() => paper[0].fillSolotion.GetBlendShapeWeight(1) >= 100f);
            paper[0].Decrease(0);
            paper[1].Increase(100);
        }
    }
}
