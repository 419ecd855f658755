/*
 * Coordinates pour rules for a RotateToEmpty, optionally paired with a partner RotateEvents, by
 * switching which otherObjects targets accept filling. Rotate records a rule as done. When both
 * partners have done the same rule, it opens both water targets and invokes both rules' done
 * events; otherwise it steers the partner toward that rule. When the water target finishes
 * filling, ActiveAllIsFill reopens the targets whose rules are still pending.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace TheStrengthOfAcidsAndBases219
{
    [System.Serializable]
    public class RotateRule
    {
        public UnityEvent done;
        public bool isRepeat;
        public bool isDone = false;
    }

    public class RotateEvents : MonoBehaviour
    {
        /// <summary>
        /// Index into otherObjects of the water target; ActiveAllIsFill reads rule[i] for every
        /// otherObjects index, so rule needs at least as many entries.
        /// </summary>
        public int indexOtherWithWater;

        [Header("Optional")]
        public RotateEvents otherRotateEvents;
        public UnityEvent doneInWater;
        public RotateRule[] rule;
        public int currentIndex;

        RotateToEmpty rotateToEmpty;

        void Start()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            rotateToEmpty.otherObjects[indexOtherWithWater].endFill.AddListener(() => ActiveAllIsFill());
        }

        public void Rotate(int indexRule)
        {
            currentIndex = indexRule;
            InActiveAllIsFill();
            rule[indexRule].isDone = true;

            if (otherRotateEvents == null)
            {
                rotateToEmpty.otherObjects[indexOtherWithWater].isFill = true;
                return;
            }
            otherRotateEvents.currentIndex = indexRule;
            // If the partner's water target is already open, this side is left with every target
            // closed.
            if (otherRotateEvents.rotateToEmpty.otherObjects[indexOtherWithWater].isFill)
                return;

            otherRotateEvents.InActiveAllIsFill();
            if (otherRotateEvents.rule[indexRule].isDone)
            {
                rotateToEmpty.otherObjects[indexOtherWithWater].isFill = true;
                otherRotateEvents.rotateToEmpty.otherObjects[indexOtherWithWater].isFill = true;
                rule[indexRule].done.Invoke();
                otherRotateEvents.rule[indexRule].done.Invoke();
                return;
            }
            // Opens the partner's target for the same rule so it can do that rule next.
            otherRotateEvents.rotateToEmpty.otherObjects[indexRule].isFill = true;
        }
        public void ActiveAllIsFill()
        {
            if (otherRotateEvents != null)
            {
                if (!rule[currentIndex].isDone && otherRotateEvents.rule[currentIndex].isDone)
                {
                    rotateToEmpty.otherObjects[currentIndex].isFill = true;
                    rotateToEmpty.otherObjects[indexOtherWithWater].isFill = false;
                    return;
                }
            }

            for (int i = 0; i < rotateToEmpty.otherObjects.Length; i++)
            {
                // Pending non-repeat rules reopen their target; of the rest, only the water target
                // is explicitly closed.
                if (!rule[i].isDone && !rule[i].isRepeat)
                {
                    rotateToEmpty.otherObjects[i].isFill = true;
                    continue;
                }
                if (i != indexOtherWithWater)
                    continue;
                rotateToEmpty.otherObjects[i].isFill = false;
            }
        }
        void InActiveAllIsFill()
        {
            foreach (OtherObjects otherObjects in rotateToEmpty.otherObjects)
            {
                otherObjects.isFill = false;
            }
        }
        public void EndInWater()
        {
            if (otherRotateEvents != null)
            {
                // doneInWater fires only when a partner exists and is not rotating at that moment.
                if (!otherRotateEvents.rotateToEmpty.isRotateNow)
                {
                    doneInWater.Invoke();
                }
            }
        }
    }
}
