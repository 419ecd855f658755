/*
 * Tracks, per row, whether the tool, value and unit answers are correct, and invokes that row's
 * doEvent when all three are set. Each setter marks one flag and rechecks its row. Once a row is
 * complete, every further setter call on it invokes doEvent again.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MeasuringTools
{
    [System.Serializable]
    public class EventR
    {
        public bool tool;
        public bool value;
        public bool unit;
        public UnityEvent doEvent;
    }

    public class RowEvent : MonoBehaviour
    {
        public EventR[] eventR;
        public int currentIndex = 0;
        public void DoWhenComplete(int index)
        {
            if (eventR[index].tool && eventR[index].value && eventR[index].unit)
            {
                eventR[index].doEvent.Invoke();
            }
        }
        /// <summary>
        /// Same check, applied to the row at currentIndex.
        /// </summary>
        public void DoWhenComplete()
        {
            if (eventR[currentIndex].tool && eventR[currentIndex].value && eventR[currentIndex].unit)
            {
                eventR[currentIndex].doEvent.Invoke();
            }
        }
        public void SetToolCorrect(int index)
        {
            eventR[index].tool = true;
            DoWhenComplete(index);
        }
        public void SetValueCorrect(int index)
        {
            eventR[index].value = true;
            DoWhenComplete(index);
        }
        public void SetUnitCorrect(int index)
        {
            eventR[index].unit = true;
            DoWhenComplete(index);
        }
    }
}
