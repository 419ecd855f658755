/*
 * Inspector data that pairs a fill name with spoon item objects and with events raised on fill,
 * empty, pick-up and drop.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [System.Serializable]
    public class OtherFillValues
    {
        public string otherFillName;
        public GameObject[] spoonItem;
        public UnityEvent onFill;
        public UnityEvent onEmpty;
        public UnityEvent onPickUP;
        public UnityEvent onDrop;
    }
}
