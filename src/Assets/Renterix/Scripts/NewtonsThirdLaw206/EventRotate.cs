/*
 * Counts startFill events from all listed RotateToEmpty objects and invokes EndStraw when the
 * count equals countToEnd. The count never resets, so events after that pass the target without
 * firing again.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
namespace NewtonsThirdLaw206
{
    public class EventRotate : MonoBehaviour
    {
        public RotateToEmpty[] objects;
        public int countToEnd, count;
        public UnityEvent EndStraw;
        void Start()
        {
            foreach (var item in objects)
            {
                item.startFill.AddListener(CheckEndStraw);
            }
        }

       

        void CheckEndStraw()
        {
            count++;
            if (count == countToEnd)
            {
                EndStraw.Invoke();
            }
        }
    }
}
